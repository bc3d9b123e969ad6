/*
 * Shows the player's characters on one server and lets the player pick one, create one, or go on
 * to its details or skins. OnNavigatedTo and OnDefaultAccountChanged get a manager for the default
 * account, then call RefreshRolesAsync and UpdateRoleDisplay. RefreshRolesAsync replaces the
 * cached role list and keeps the selected name valid. UpdateRoleDisplay writes that state to the
 * card. The selection dialog is built in code on every open and reads and writes the same _roles
 * and _selectedRoleName fields. Every call that needs the server or manager first checks for null
 * and does nothing, or warns, when either is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.NEL.Services;
using Windows.UI;
using WebSrv.Entities;

namespace Quariro.NEL.Views.Servers;

/// <summary>
///     角色列表页
///     功能：获取角色列表、展示角色详情、创建角色、切换角色、显示角色UUID
/// </summary>
public sealed partial class ServerRolePage : Page
{
    /// <summary>
    /// Cached result of the last fetch. RefreshRolesAsync replaces it as a whole, and the dialog's
    /// list and create checks read it.
    /// </summary>
    private List<RolePickItem> _roles = [];
    private ServerItem? _server;
    private Quariro.Helios.Client.ThridManager? _manager;
    /// <summary>
    /// The page's only selection state. Null or blank means no role, and the navigation buttons
    /// refuse to proceed.
    /// </summary>
    private string? _selectedRoleName;
    /// <summary>
    /// Set at construction, so the refresh-time label shows a value even when no fetch has run.
    /// </summary>
    private DateTime _lastRefreshTime = DateTime.Now;

    public ServerRolePage()
    {
        InitializeComponent();
        App.State.DefaultAccountChanged += OnDefaultAccountChanged;
        // The handler is detached when the page unloads, so account changes stop reaching this
        // page after that.
        Unloaded += (_, _) => App.State.DefaultAccountChanged -= OnDefaultAccountChanged;
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        // A parameter that is not a ServerItem leaves _server null; the later refresh then does
        // nothing and the label shows the no-server text.
        _server = e.Parameter as ServerItem;
        ServerNameText.Text = _server == null ? "未选择服务器" : $"当前服务器：{_server.Name}";
        // Failures are swallowed and leave _manager null, which the fallback below checks.
        try { _manager = await Quariro.Helios.Client.ThridManager.GetDefaultInstanceAsync(); } catch { }
        if (_manager == null)
        {
            // Fallback: read the stored default account, set it as default again, then ask for the
            // instance once more. Any exception leaves _manager null.
            try { var account = await Quariro.Helios.Client.ThridManager.GetDefaultAccountAsync(); if (account != null) { await Quariro.Helios.Client.ThridManager.SetDefaultAccountAsync(account); _manager = await Quariro.Helios.Client.ThridManager.GetDefaultInstanceAsync(); } } catch { }
        }
        // Refresh runs before the display update so an empty selection can first fall to the first
        // fetched role.
        await RefreshRolesAsync();
        UpdateRoleDisplay();
    }

    private void BreadcrumbServers_Tapped(object sender, TappedRoutedEventArgs e)
    {
        Frame.Navigate(typeof(ServerListPage), null, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private async void RefreshRoles_Click(object sender, RoutedEventArgs e)
    {
        await RefreshRolesAsync();
        UpdateRoleDisplay();
    }

    private async void SelectRole_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null || _manager == null) { ShowInfo("请先登录并设置默认游戏账号", InfoBarSeverity.Warning); return; }
        var selected = await ShowRoleSelectionDialogAsync();
        // A cancelled dialog returns null and keeps the current selection, which a role created
        // in the dialog has already replaced; the card is redrawn either way.
        if (!string.IsNullOrWhiteSpace(selected)) _selectedRoleName = selected;
        UpdateRoleDisplay();
    }

    private void EnterServer_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null) return;
        if (string.IsNullOrWhiteSpace(_selectedRoleName)) { ShowInfo("请先点击“列表”选择角色", InfoBarSeverity.Warning); return; }
        Frame.Navigate(typeof(ServerRoleDetailPage), new ServerRoleDetailContext
        {
            Server = _server,
            RoleName = _selectedRoleName
        }, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromRight });
    }

    /// <summary>
    /// Does nothing without a server and manager, so in that case the refresh time is not updated
    /// either. Selection rule with an ordinal, case-sensitive match: with roles [Alice, Bob], a
    /// selection of "Bob" is kept. A selection of "alice" or "Carol" becomes "Alice". An empty list
    /// makes it null. A failed fetch is shown in the info bar and keeps the cached roles.
    /// </summary>
    private async Task RefreshRolesAsync()
    {
        if (_server == null || _manager == null) return;
        try { _roles = await FetchRolesAsync(); }
        catch (Exception ex) { ShowInfo($"获取角色列表失败：{ToFriendlyMessage(ex.Message, "网络错误")}", InfoBarSeverity.Error); return; }
        _lastRefreshTime = DateTime.Now;
        if (string.IsNullOrWhiteSpace(_selectedRoleName))
            _selectedRoleName = _roles.FirstOrDefault()?.Name;
        else if (_roles.All(r => !string.Equals(r.Name, _selectedRoleName, StringComparison.Ordinal)))
            _selectedRoleName = _roles.FirstOrDefault()?.Name;
    }

    /// <summary>
    /// Clears the manager, roles, selection and card labels at once, so data from the old account
    /// is never shown. The refresh-time label is left as it was.
    /// </summary>
    private async void OnDefaultAccountChanged()
    {
        _manager = null;
        _roles = [];
        _selectedRoleName = null;
        RoleNameText.Text = "未选择角色";
        RoleInitialText.Text = "?";
        RoleUuidText.Text = "--";
        // When the page is not in the visual tree or has no server, the reset above is all that
        // happens; reloading waits for the next navigation.
        if (!IsLoaded || _server == null) return;
        // Repeats the two-step manager lookup from OnNavigatedTo.
        try { _manager = await Quariro.Helios.Client.ThridManager.GetDefaultInstanceAsync(); } catch { }
        if (_manager == null)
        {
            try { var account = await Quariro.Helios.Client.ThridManager.GetDefaultAccountAsync(); if (account != null) { await Quariro.Helios.Client.ThridManager.SetDefaultAccountAsync(account); _manager = await Quariro.Helios.Client.ThridManager.GetDefaultInstanceAsync(); } } catch { }
        }
        await RefreshRolesAsync();
        UpdateRoleDisplay();
    }

    /// <summary>
    /// Writes the card purely from _selectedRoleName, _server and _lastRefreshTime, so it can be
    /// called after any change to them.
    /// </summary>
    private void UpdateRoleDisplay()
    {
        if (string.IsNullOrWhiteSpace(_selectedRoleName))
        {
            RoleNameText.Text = "未选择角色";
            RoleInitialText.Text = "?";
            RoleUuidText.Text = "--";
        }
        else
        {
            RoleNameText.Text = _selectedRoleName;
            // Takes the first UTF-16 character, uppercased with the current culture; the blank
            // check above guarantees it exists.
            RoleInitialText.Text = _selectedRoleName.Substring(0, 1).ToUpper();
            // A missing server gives an empty game id, so the value still comes out in the same
            // shape.
            RoleUuidText.Text = BuildDisplayUuid(_server?.GameId ?? "", _selectedRoleName);
        }
        // A 24-hour time followed by year, month and day, with month and day not zero-padded.
        RoleRefreshTimeText.Text = _lastRefreshTime.ToString("HH:mm:ss, yyyy年M月d日");
    }

    private async Task<List<RolePickItem>> FetchRolesAsync()
    {
        if (_server == null || _manager == null) return [];
        // Only the exact string "SERVER_GAME" selects the server type; any other value, null
        // included, maps to MOBILE_GAME.
        var gameType = _server.GameType == "SERVER_GAME" ? EGameType.SERVER_GAME : EGameType.MOBILE_GAME;
        var response = await _manager.GameAPI.QueryCharacterListAsync(new QueryRoleListRequestDto
        {
            GameID = _server.GameId,
            GameType = gameType
        });
        // A null response or an empty entity list both give an empty list, and a role with a null
        // name gets a placeholder name.
        if (response?.Entities is { Count: > 0 })
            return response.Entities.Select(r => new RolePickItem(r.Name ?? "未知角色")).ToList();
        return [];
    }

    /// <summary>
    /// 显示角色选择对话框（含列表/创建模式切换）
    /// </summary>
    private async Task<string?> ShowRoleSelectionDialogAsync()
    {
        // Every control is created fresh for each dialog, so no state carries over between
        // openings except through the page fields.
        var roleListView = new ListView { SelectionMode = ListViewSelectionMode.Single, MaxHeight = 280 };
        var emptyText = new TextBlock
        {
            Text = "暂无角色",
            HorizontalAlignment = HorizontalAlignment.Center,
            Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"],
            Visibility = Visibility.Collapsed
        };
        var createNewButton = new Button
        {
            Content = new Microsoft.UI.Xaml.Controls.StackPanel
            {
                Orientation = Microsoft.UI.Xaml.Controls.Orientation.Horizontal,
                Spacing = 6,
                Children =
                {
                    new Microsoft.UI.Xaml.Controls.FontIcon { Glyph = "\uE710", FontSize = 12 },
                    new TextBlock { Text = "创建角色" }
                }
            },
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 8, 0, 0)
        };

        var listPanel = new Microsoft.UI.Xaml.Controls.StackPanel
        {
            Spacing = 6,
            MinWidth = 340,
            Children = { roleListView, emptyText, createNewButton }
        };

        var createNameBox = new TextBox { PlaceholderText = "输入角色名", Margin = new Thickness(0, 8, 0, 0) };
        var createStatusText = new TextBlock
        {
            Visibility = Visibility.Collapsed,
            Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"],
            Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
            Margin = new Thickness(0, 6, 0, 0)
        };
        var createConfirmBtn = new Button
        {
            Content = "创建",
            Style = (Style)Application.Current.Resources["AccentButtonStyle"],
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Margin = new Thickness(0, 12, 0, 0)
        };
        var backToListBtn = new HyperlinkButton
        {
            Content = "← 返回角色列表",
            Margin = new Thickness(0, 6, 0, 0),
            Padding = new Thickness(0)
        };

        var createPanel = new Microsoft.UI.Xaml.Controls.StackPanel
        {
            Spacing = 0,
            Visibility = Visibility.Collapsed,
            MinWidth = 340,
            Children = { createNameBox, createConfirmBtn, createStatusText, backToListBtn }
        };

        var content = new Grid
        {
            Children =
            {
                listPanel,
                createPanel
            }
        };

        var dialog = new ContentDialog
        {
            Title = "选择角色",
            Content = content,
            PrimaryButtonText = "确定",
            CloseButtonText = "取消",
            DefaultButton = ContentDialogButton.Primary,
            IsPrimaryButtonEnabled = false,
            XamlRoot = XamlRoot,
            RequestedTheme = ActualTheme
        };

        // Shared by the local functions below; it decides whether selection changes may enable the
        // primary button.
        bool isCreateMode = false;

        // Rebuilds the list from _roles and preselects the current role, falling back to index 0.
        // The primary button is enabled only when an item is selected; with no roles it stays
        // disabled and the empty text is shown.
        void RefreshRoleListUi()
        {
            roleListView.Items.Clear();
            if (_roles.Count == 0)
            {
                roleListView.Visibility = Visibility.Collapsed;
                emptyText.Visibility = Visibility.Visible;
                dialog.IsPrimaryButtonEnabled = false;
                return;
            }

            roleListView.Visibility = Visibility.Visible;
            emptyText.Visibility = Visibility.Collapsed;

            foreach (var role in _roles)
            {
                var grid = new Grid { Padding = new Thickness(8), ColumnSpacing = 12 };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var avatar = new Border
                {
                    Width = 36,
                    Height = 36,
                    CornerRadius = new CornerRadius(18),
                    Background = (Brush)Application.Current.Resources["AccentFillColorDefaultBrush"]
                };
                avatar.Child = new TextBlock
                {
                    Text = role.Initial,
                    FontSize = 16,
                    FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
                    Foreground = (Brush)Application.Current.Resources["TextOnAccentFillColorPrimaryBrush"],
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };
                grid.Children.Add(avatar);

                var nameText = new TextBlock
                {
                    Text = role.Name,
                    VerticalAlignment = VerticalAlignment.Center,
                    Style = (Style)Application.Current.Resources["BodyStrongTextBlockStyle"]
                };
                Grid.SetColumn(nameText, 1);
                grid.Children.Add(nameText);

                roleListView.Items.Add(new ListViewItem { Content = grid, Tag = role });
            }

            var selectedIndex = _roles.FindIndex(r => string.Equals(r.Name, _selectedRoleName, StringComparison.Ordinal));
            // FindIndex returns -1 when the selection is null or no longer in the list, and then
            // the first role is chosen.
            roleListView.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
            dialog.IsPrimaryButtonEnabled = roleListView.SelectedItem is ListViewItem;
        }

        roleListView.SelectionChanged += (_, _) =>
        {
            // In create mode selection changes are ignored, so the primary button stays disabled
            // while the create panel is showing.
            if (!isCreateMode)
                dialog.IsPrimaryButtonEnabled = roleListView.SelectedItem is ListViewItem;
        };

        // Swaps the two panels with a short fade and slide and returns at once if already in the
        // requested mode. Going to create mode, the list slides 18 px left while fading out, and
        // the create panel enters from 18 px right. Going back reverses both directions.
        async Task SwitchMode(bool toCreateMode)
        {
            if (toCreateMode == isCreateMode) return;

            var fadeOut = toCreateMode ? listPanel : createPanel;
            var fadeIn = toCreateMode ? createPanel : listPanel;

            // 启用 RT 变换（默认关闭，必须显式开启才能用动画做位移）
            Microsoft.UI.Xaml.Hosting.ElementCompositionPreview.SetIsTranslationEnabled(fadeOut, true);
            Microsoft.UI.Xaml.Hosting.ElementCompositionPreview.SetIsTranslationEnabled(fadeIn, true);

            var outVisual = Microsoft.UI.Xaml.Hosting.ElementCompositionPreview.GetElementVisual(fadeOut);
            var inVisual = Microsoft.UI.Xaml.Hosting.ElementCompositionPreview.GetElementVisual(fadeIn);

            var compositor = outVisual.Compositor;

            // 退出动画：透明度 1→0 + 平移（列表向左淡出、创建往右淡出）
            var outOpacity = compositor.CreateScalarKeyFrameAnimation();
            outOpacity.InsertKeyFrame(0f, 1f);
            outOpacity.InsertKeyFrame(1f, 0f);
            outOpacity.Duration = TimeSpan.FromMilliseconds(120);
            outVisual.StartAnimation("Opacity", outOpacity);

            var outMove = compositor.CreateVector3KeyFrameAnimation();
            outMove.InsertKeyFrame(0f, new System.Numerics.Vector3(0, 0, 0));
            outMove.InsertKeyFrame(1f, new System.Numerics.Vector3(toCreateMode ? -18f : 18f, 0, 0));
            outMove.Duration = TimeSpan.FromMilliseconds(120);
            outVisual.StartAnimation("Translation", outMove);

            // Waits 10 ms longer than the 120 ms exit animation so the fade finishes before the
            // panel is collapsed.
            await Task.Delay(130);

            // 同时切面板可见性 + 入场动画
            fadeOut.Visibility = Visibility.Collapsed;
            // Restores the outgoing visual's opacity and offset so it starts from a normal state
            // the next time it fades in.
            outVisual.Opacity = 1f;
            outVisual.Properties.InsertVector3("Translation", new System.Numerics.Vector3(0, 0, 0));

            fadeIn.Visibility = Visibility.Visible;
            // The incoming visual starts invisible and offset, matching the first keyframes of the
            // entry animations that follow.
            inVisual.Opacity = 0f;
            inVisual.Properties.InsertVector3("Translation", new System.Numerics.Vector3(toCreateMode ? 18f : -18f, 0, 0));

            var inOpacity = compositor.CreateScalarKeyFrameAnimation();
            inOpacity.InsertKeyFrame(0f, 0f);
            inOpacity.InsertKeyFrame(1f, 1f);
            inOpacity.Duration = TimeSpan.FromMilliseconds(180);
            inVisual.StartAnimation("Opacity", inOpacity);

            var inMove = compositor.CreateVector3KeyFrameAnimation();
            inMove.InsertKeyFrame(0f, new System.Numerics.Vector3(toCreateMode ? 18f : -18f, 0, 0));
            inMove.InsertKeyFrame(1f, new System.Numerics.Vector3(0, 0, 0));
            inMove.Duration = TimeSpan.FromMilliseconds(180);
            inVisual.StartAnimation("Translation", inMove);

            // Mode, title and primary button change only after the swap. The button stays disabled
            // in create mode and depends on the list selection in list mode.
            isCreateMode = toCreateMode;
            dialog.Title = isCreateMode ? "创建角色" : "选择角色";
            dialog.IsPrimaryButtonEnabled = !isCreateMode && roleListView.SelectedItem is ListViewItem;
        }

        // Opens the create panel only when fewer than 3 roles are cached, and clears any name and
        // status left from an earlier attempt.
        async void OpenCreatePanel()
        {
            if (_server == null || _manager == null) return;
            if (_roles.Count >= 3) { ShowInfo("最多只能创建 3 个角色", InfoBarSeverity.Warning); return; }

            createNameBox.Text = "";
            createStatusText.Visibility = Visibility.Collapsed;
            await SwitchMode(true);
        }

        // Checks for an empty name and a duplicate name (ordinal) before calling the server. The
        // button stays disabled during the call so it cannot be submitted twice. On success the
        // new role becomes the page's selection straight away, whichever button later closes the
        // dialog.
        async void ConfirmCreate_Click(object s, RoutedEventArgs a)
        {
            var roleName = createNameBox.Text?.Trim() ?? "";
            if (string.IsNullOrWhiteSpace(roleName))
            {
                createStatusText.Text = "请输入角色名称";
                createStatusText.Visibility = Visibility.Visible;
                return;
            }
            if (_roles.Any(r => string.Equals(r.Name, roleName, StringComparison.Ordinal)))
            {
                createStatusText.Text = "角色名已存在，请更换";
                createStatusText.Visibility = Visibility.Visible;
                return;
            }

            createConfirmBtn.IsEnabled = false;
            createStatusText.Text = "正在创建...";
            createStatusText.Visibility = Visibility.Visible;

            try
            {
                await CreateRoleAsync(roleName);

                await RefreshRolesAsync();
                // Assigned after the refresh so the new name overrides whatever the refresh
                // picked. If the server does not list it yet, the list falls back to index 0.
                _selectedRoleName = roleName;
                RefreshRoleListUi();
                await SwitchMode(false);
                createStatusText.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // Server errors are reduced by ToFriendlyMessage and shown inside the dialog; the
                // panel stays in create mode so the name can be edited.
                createStatusText.Text = ToFriendlyMessage(ex.Message, "创建角色失败");
                createStatusText.Visibility = Visibility.Visible;
            }
            finally { createConfirmBtn.IsEnabled = true; }
        }

        createNewButton.Click += (_, _) => OpenCreatePanel();
        backToListBtn.Click += async (_, _) => await SwitchMode(false);
        // Each control gets exactly one handler here, since the controls are built fresh for every
        // dialog.
        createConfirmBtn.Click += ConfirmCreate_Click;

        RefreshRoleListUi();

        var result = await dialog.ShowAsync();
        // Only the primary button with a tagged item selected returns a name; the caller stores it
        // and updates the card.
        if (result == ContentDialogResult.Primary &&
            roleListView.SelectedItem is ListViewItem { Tag: RolePickItem role })
        {
            return role.Name;
        }
        return null;
    }

    /// <summary>
    /// 创建角色（仅使用当前默认账号上下文）。
    /// </summary>
    private async Task CreateRoleAsync(string roleName)
    {
        // Throws instead of returning so that ConfirmCreate_Click's catch can show the message in
        // the dialog.
        if (_server == null || _manager == null)
            throw new InvalidOperationException("缺少服务器或账号上下文");
        // Same type mapping as FetchRolesAsync, so a role is created under the same game type it
        // is listed with.
        var gameType = _server.GameType == "SERVER_GAME" ? EGameType.SERVER_GAME : EGameType.MOBILE_GAME;
        await _manager.GameAPI.AddCharacterAsync(new AddRoleRequestDto
        {
            GameID = _server.GameId,
            GameType = gameType,
            Name = roleName
        });
    }

    private void ShowInfo(string message, InfoBarSeverity severity)
    {
        // Messages go through ToFriendlyMessage, so a plain warning passes unchanged, and only
        // blank or markup-bearing text falls back to the generic text.
        InfoBar.Message = ToFriendlyMessage(message, "操作失败");
        InfoBar.Severity = severity;
        InfoBar.IsOpen = true;
    }

    /// <summary>
    /// Initial is computed once when the item is built; an empty name gets "?".
    /// </summary>
    private sealed class RolePickItem(string name)
    {
        public string Name { get; } = name;
        public string Initial { get; } = string.IsNullOrEmpty(name) ? "?" : name.Substring(0, 1).ToUpper();
    }

    private void ManageSkin_Click(object sender, RoutedEventArgs e)
    {
        // Needs both a server and a selected role, unlike EnterServer_Click, which returns
        // silently when there is no server.
        if (_server == null || string.IsNullOrWhiteSpace(_selectedRoleName))
        {
            ShowInfo("请先选择角色后再管理皮肤", InfoBarSeverity.Warning);
            return;
        }

        Frame.Navigate(typeof(ServerSkinPage), new ServerSkinPageContext
        {
            Server = _server,
            RoleName = _selectedRoleName
        }, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromRight });
    }

    /// <summary>
    /// Derives a stable display id from "gameId:roleName". The MD5 of its UTF-8 bytes gives 32
    /// lowercase hex digits, grouped 8-4-4-4-12 with dashes. The same pair always gives the same
    /// string, and changing either part changes it.
    /// </summary>
    private static string BuildDisplayUuid(string serverId, string roleName)
    {
        var raw = $"{serverId}:{roleName}";
        var hashBytes = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(raw));
        var hex = Convert.ToHexString(hashBytes).ToLowerInvariant();
        return $"{hex[..8]}-{hex[8..12]}-{hex[12..16]}-{hex[16..20]}-{hex[20..]}";
    }

    /// <summary>
    /// Example: "Code=5 Msg=Name taken\nat X" is cut after the first "Msg=" (case-insensitive) to
    /// "Name taken\nat X", then at the first line break, giving "Name taken". Text with both '&lt;'
    /// and '&gt;', such as markup, and blank text give the fallback.
    /// </summary>
    private static string ToFriendlyMessage(string? raw, string fallback)
    {
        if (string.IsNullOrWhiteSpace(raw)) return fallback;
        var txt = raw.Trim();
        var msgIdx = txt.IndexOf("Msg=", StringComparison.OrdinalIgnoreCase);
        if (msgIdx >= 0) txt = txt[(msgIdx + 4)..].Trim();
        if (txt.Contains('<') && txt.Contains('>')) return fallback;
        var cut = txt.IndexOfAny(['\r', '\n']);
        if (cut > 0) txt = txt[..cut].Trim();
        return !string.IsNullOrWhiteSpace(txt) ? txt : fallback;
    }

    private void Breadcrumb_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        // Hover tint that marks the breadcrumb as clickable; PointerExited puts back the primary
        // color set in markup.
        if (sender is TextBlock tb) tb.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb) tb.Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }
}
