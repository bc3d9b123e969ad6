/*
 * Loads and saves launch settings for the server and role passed in through navigation. When the
 * page is shown, it reads the memory size, and for a named role the SOCKS5 and protocol version
 * choices, from the launch state for the current user, game account and game id. When the page is
 * left, it writes the control values back to that state. The protocol ComboBox shows a list of
 * labels built from `_protocolItems`, so an item's position in the ComboBox is its index in that
 * list. The buttons open the game's folders or delete client folders on a background thread once
 * the user confirms, and the breadcrumbs navigate back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quariro.Game.Proxy.Constant;
using Quariro.Common.Config;
using Quariro.Common.Util;
using Quariro.Helios.Client;
using Quariro.NEL.Views.Log;
using Quariro.Thrid.State;

namespace Quariro.NEL.Views.Servers;

public sealed partial class ServerLaunchSettingsPage : Page
{
    /// <summary>
    /// Set by OnNavigatedTo. While it is null, loading and saving do nothing and the folder buttons
    /// return at once.
    /// </summary>
    private ServerItem? _server;
    private ThridManager? _manager;
    /// <summary>
    /// A blank role name makes both LoadSettings and SaveSettings skip the SOCKS5 and protocol
    /// settings and handle only memory.
    /// </summary>
    private string? _roleName;
    /// <summary>
    /// The ComboBox index matches this list's index, because ItemsSource is built from it in the
    /// same order. Entry 0 is the automatic choice, whose value is null.
    /// </summary>
    private readonly List<ProtocolVersionItem> _protocolItems = new();
    /// <summary>
    /// Set only when LoadSettings has read the saved state, so a failed read never lets
    /// SaveSettings write the controls' defaults over the real settings.
    /// </summary>
    private bool _settingsLoaded;

    public ServerLaunchSettingsPage()
    {
        InitializeComponent();
        // Runs in the constructor, so the ComboBox already has items when LoadSettings later picks
        // an index from a saved value.
        PopulateProtocolVersions();
    }

    private void PopulateProtocolVersions()
    {
        _protocolItems.Add(new ProtocolVersionItem("自动（随游戏版本）", null));
        foreach (ProtocolVersion v in Enum.GetValues<ProtocolVersion>())
        {
            // Default gets no entry here. The null-valued first entry is the only choice that
            // saves no version.
            if (v == ProtocolVersion.Default) continue;
            // Uses the enum field's Description attribute as the label, or the enum name when
            // there is none. The label then gets the numeric value added, as "desc (n)".
            var desc = typeof(ProtocolVersion).GetField(v.ToString())
                ?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? v.ToString();
            _protocolItems.Add(new ProtocolVersionItem($"{desc} ({(int)v})", (int)v));
        }
        ProtocolVersionCombo.ItemsSource = _protocolItems.Select(p => p.DisplayName).ToList();
        ProtocolVersionCombo.SelectedIndex = 0;
    }

    protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        // If the parameter is not a context, the earlier fields are kept, so the last server shown
        // is loaded again.
        if (e.Parameter is ServerLaunchSettingsContext ctx)
        {
            _server = ctx.Server;
            _manager = ctx.Manager;
            _roleName = ctx.RoleName;
        }

        if (_server == null) return;

        BreadcrumbServerText.Text = _server.Name;
        LoadSettings();
    }

    protected override void OnNavigatingFrom(Microsoft.UI.Xaml.Navigation.NavigatingCancelEventArgs e)
    {
        base.OnNavigatingFrom(e);
        // Saving happens on every navigation away, including through the breadcrumbs. The page has
        // no separate save action.
        SaveSettings();
    }

    private void LoadSettings()
    {
        _settingsLoaded = false;
        if (_server == null || _manager == null) return;

        try
        {
            // With no signed-in user this is "0", and with no game account the account id is "".
            // SaveSettings builds the same three keys, so both methods reach the same state.
            var userId = QuariroClient.Auth.User?.Id.ToString() ?? "0";
            var accountId = _manager.GameAccount?.EntityID ?? "";
            var state = LaunchStateFactory.Get(userId, accountId, _server.GameId);

            var mem = state.Config.LaunchCfg?.MemoryMB ?? 4096;
            // A stored value of zero or less falls back to 4096, the same value the slider starts
            // with.
            MemorySlider.Value = mem > 0 ? mem : 4096;

            if (!string.IsNullOrWhiteSpace(_roleName))
            {
                var socks = state.GetSocksConfig(_roleName);
                Socks5Toggle.IsOn = socks.Enabled;
                Socks5HostBox.Text = socks.SocksHost;
                // A port of 0 means unset and shows as an empty NumberBox (NaN). SaveSettings
                // turns NaN back into 0, so an empty port keeps its value across a load and save.
                Socks5PortBox.Value = socks.SocksPort > 0 ? socks.SocksPort : double.NaN;
                Socks5UserBox.Text = socks.SocksUser;
                Socks5PassBox.Password = socks.SocksPass;
                // Sets the field visibility to the loaded flag directly instead of leaving it to
                // the Toggled handler.
                Socks5Fields.Visibility = socks.Enabled ? Visibility.Visible : Visibility.Collapsed;

                var protoConfig = state.GetProxyProtocolConfig(_roleName);
                var savedPv = protoConfig.ProtocolVersion;
                // A saved null matches index 0. A version that is not in the list also falls back
                // to index 0.
                var idx = _protocolItems.FindIndex(p => p.Value == savedPv);
                ProtocolVersionCombo.SelectedIndex = idx >= 0 ? idx : 0;
            }
            _settingsLoaded = true;
        }
        catch (Exception ex) { LogPage.Error($"读取启动设置失败: {ex.Message}"); }
    }

    private void SaveSettings()
    {
        if (_server == null || _manager == null || !_settingsLoaded) return;

        try
        {
            var userId = QuariroClient.Auth.User?.Id.ToString() ?? "0";
            var accountId = _manager.GameAccount?.EntityID ?? "";
            var state = LaunchStateFactory.Get(userId, accountId, _server.GameId);

            // Assigns the LaunchConfig back, so the memory value is stored; with nothing stored the
            // getter gives a new one.
            var launchCfg = state.Config.LaunchCfg ?? new LaunchConfig();
            // The cast drops any fraction of the slider value. For example, 4096.0 becomes 4096.
            launchCfg.MemoryMB = (int)MemorySlider.Value;
            state.Config.LaunchCfg = launchCfg;

            if (!string.IsNullOrWhiteSpace(_roleName))
            {
                // Host and user are trimmed, the password is kept as typed, and null text becomes
                // "". The version is always 5.
                state.SaveSocksConfig(_roleName, new LaunchSocksConfig
                {
                    Enabled = Socks5Toggle.IsOn,
                    SocksHost = Socks5HostBox.Text?.Trim() ?? "",
                    SocksPort = double.IsNaN(Socks5PortBox.Value) ? 0 : (int)Socks5PortBox.Value,
                    SocksUser = Socks5UserBox.Text?.Trim() ?? "",
                    SocksPass = Socks5PassBox.Password ?? "",
                    Version = 5,
                });

                var selectedIdx = ProtocolVersionCombo.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected. That case saves null, the same as
                // choosing the automatic entry.
                int? selectedVersion = selectedIdx >= 0 && selectedIdx < _protocolItems.Count
                    ? _protocolItems[selectedIdx].Value
                    : null;
                state.SaveProxyProtocolConfig(_roleName, new LaunchProxyProtocolConfig
                {
                    ProtocolVersion = selectedVersion,
                });
            }
        }
        catch (Exception ex) { LogPage.Error($"保存启动设置失败: {ex.Message}"); }
    }

    private void Socks5Toggle_Toggled(object sender, RoutedEventArgs e)
    {
        Socks5Fields.Visibility = Socks5Toggle.IsOn ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OpenConfigDir_Click(object sender, RoutedEventArgs e)
    {
        var gameId = _server?.GameId;
        // Without a game id there is no folder to open.
        if (gameId == null || gameId.Length == 0) return;
        var dir = EnvironmentHelper.GameConfigPath(gameId);
        // The directory is created first, so the shell always has a folder to open.
        FileHelper.SafeCreateDir(dir);
        // UseShellExecute lets the shell open the directory path in the file browser instead of
        // trying to run it as a program.
        try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = dir, UseShellExecute = true }); }
        catch (Exception ex) { LogPage.Error("打开配置目录失败: " + ex.Message); }
    }

    private void OpenGameDir_Click(object sender, RoutedEventArgs e)
    {
        var gameId = _server?.GameId;
        if (gameId == null || gameId.Length == 0) return;
        var dir = EnvironmentHelper.GamePath(gameId);
        FileHelper.SafeCreateDir(dir);
        try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = dir, UseShellExecute = true }); }
        catch (Exception ex) { LogPage.Error("打开游戏目录失败: " + ex.Message); }
    }

    private async void RepairClient_Click(object sender, RoutedEventArgs e)
    {
        var gameId = _server?.GameId;
        if (gameId == null || gameId.Length == 0) return;
        // DefaultButton is set to Close, so pressing Enter cancels. A ContentDialog in WinUI 3
        // needs XamlRoot set before it can be shown.
        var dialog = new ContentDialog
        {
            Title = "修复客户端",
            Content = "确定要修复游戏客户端吗？\n该操作将重新校验客户端文件，下次启动时会重新下载。",
            PrimaryButtonText = "确认修复",
            CloseButtonText = "取消",
            DefaultButton = ContentDialogButton.Close,
            XamlRoot = XamlRoot,
            RequestedTheme = ActualTheme,
        };
        var result = await dialog.ShowAsync();
        if (result != ContentDialogResult.Primary) return;

        LogPage.Info("正在修复客户端...");
        StatusText.Text = "正在修复客户端...";
        try
        {
            // The deletions run on the thread pool so the UI stays responsive. The code after the
            // await runs again in the UI context, so it can update StatusText directly.
            await Task.Run(() =>
            {
                // Only the first path depends on gameId. The other three are the same for every
                // server.
                FileHelper.SafeDelete(EnvironmentHelper.GamePath(gameId));
                FileHelper.SafeDelete(EnvironmentHelper.GameBasePath);
                FileHelper.SafeDelete(EnvironmentHelper.GamesPath);
                FileHelper.SafeDelete(EnvironmentHelper.GamesRuntimePath);
            });
            StatusText.Text = "客户端修复完成，下次启动将重新下载。";
            LogPage.Info("客户端修复完成");
        }
        catch (Exception ex)
        {
            StatusText.Text = "修复失败: " + ex.Message;
            LogPage.Error("修复异常: " + ex.Message);
        }
    }

    private void BreadcrumbServers_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
    {
        // Navigates back to the server list with no parameter and a slide-from-left transition.
        Frame.Navigate(typeof(ServerListPage), null, new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo
        { Effect = Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbServer_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
    {
        if (_server == null) return;
        // Sends a null role name as "", so the detail page always gets a string.
        Frame.Navigate(typeof(ServerRoleDetailPage), new ServerRoleDetailContext { Server = _server, RoleName = _roleName ?? "" },
            new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo
            { Effect = Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionEffect.FromLeft });
    }

    private void Breadcrumb_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        // Hovering swaps in the secondary brush. PointerExited puts back the primary brush that
        // the XAML sets at the start.
        if (sender is TextBlock tb)
            tb.Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }

    /// <summary>
    /// Pairs a ComboBox label with the protocol number that gets saved. A null value means
    /// automatic.
    /// </summary>
    private sealed record ProtocolVersionItem(string DisplayName, int? Value);
}
