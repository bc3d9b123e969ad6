/*
 * Lists the archive files in one game instance's mods folder as cards, each with a switch that
 * enables or disables the mod by renaming its file. OnNavigatedTo stores the server from the
 * navigation parameter and builds the folder path. LoadModsAsync then runs ScanMods on a
 * background thread and builds the rows on the UI thread. ScanMods keeps only names ending in .jar
 * or .jar.disabled, and fills a ModInfo from fabric.mod.json or META-INF/mods.toml inside the
 * archive when either is present. Each row's ModInfo sits in the Tag of its switch, and
 * ModToggle_Toggled updates it after every successful rename so later toggles use the current
 * path.
 */
using System.IO;
using System.IO.Compression;
using System.Text.Json;
using Quariro.Common.Config;
using Quariro.Common.Util;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Quariro.NEL.Views.Log;
using Windows.UI;

namespace Quariro.NEL.Views.Servers;

/// <summary>
/// 模组管理面板 - 展示 mods 文件夹下的模组文件，支持启用/禁用
/// </summary>
public sealed partial class ServerModPage : Page
{
    /// <summary>
    /// Server and role name are kept so the breadcrumb can navigate back to the role detail page
    /// with the same context.
    /// </summary>
    private ServerItem? _server;
    private string? _roleName;
    /// <summary>
    /// Stays empty until a server with a GameId arrives; the theme handler checks its length to
    /// avoid scanning before that.
    /// </summary>
    private string _modsPath = "";

    public ServerModPage()
    {
        InitializeComponent();
        // Row brushes are fixed colours picked from the theme when the list is built, so a theme
        // change rebuilds the whole list.
        ActualThemeChanged += async (_, _) => { if (_modsPath.Length > 0) await LoadModsAsync(); };
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        // When the parameter is not a ServerModContext, the server kept from an earlier navigation
        // is reused; with none, or with a null GameId, the page stays blank.
        if (e.Parameter is ServerModContext ctx)
        {
            _server = ctx.Server;
            _roleName = ctx.RoleName;
        }

        if (_server?.GameId == null) return;

        BreadcrumbServerText.Text = _server.Name;
        // The folder is .minecraft/mods under the path EnvironmentHelper.GamePath gives for the
        // instance id.
        _modsPath = Path.Combine(EnvironmentHelper.GamePath(_server.GameId), ".minecraft", "mods");
        ModFolderPath.Text = _modsPath;

        await LoadModsAsync();
    }

    private async Task LoadModsAsync()
    {
        // Old rows are removed and the ring shows while scanning; the code after the await resumes
        // on the UI thread, where the controls may be touched.
        ModList.Children.Clear();
        LoadingRing.IsActive = true;
        LoadingRing.Visibility = Visibility.Visible;
        EmptyText.Visibility = Visibility.Collapsed;

        // ScanMods touches only the file system, so it can run on the thread pool; a missing
        // folder returns an empty list, which shows EmptyText.
        var mods = await Task.Run(() => ScanMods(_modsPath));

        LoadingRing.IsActive = false;
        LoadingRing.Visibility = Visibility.Collapsed;

        if (mods.Count == 0)
        {
            EmptyText.Visibility = Visibility.Visible;
            return;
        }

        // Brushes are created once per load and shared by every row.
        var isLight = ActualTheme == ElementTheme.Light;
        var primaryBrush = new SolidColorBrush(
            isLight ? Color.FromArgb(228, 0, 0, 0) : Color.FromArgb(255, 255, 255, 255));
        var secondaryBrush = new SolidColorBrush(
            isLight ? Color.FromArgb(158, 0, 0, 0) : Color.FromArgb(197, 255, 255, 255));
        var surfaceBrush = new SolidColorBrush(
            isLight ? Color.FromArgb(179, 255, 255, 255) : Color.FromArgb(13, 255, 255, 255));
        var borderBrush = new SolidColorBrush(
            isLight ? Color.FromArgb(15, 0, 0, 0) : Color.FromArgb(20, 255, 255, 255));

        for (var i = 0; i < mods.Count; i++)
        {
            var mod = mods[i];
            var isFirst = i == 0;
            var isLast = i == mods.Count - 1;
            // Rows stack into one rounded block: a single mod gets 8 on all corners, the first row
            // gets rounded top corners (8,8,0,0), the last gets rounded bottom corners (0,0,8,8),
            // and middle rows get none.
            var cornerRadius = isFirst && isLast ? "8" : isFirst ? "8,8,0,0" : isLast ? "0,0,8,8" : "0";

            // Only the first row draws a top border; later rows use (1,0,1,1), so each shared edge
            // is drawn once, by the bottom border of the row above.
            var grid = new Grid
            {
                Background = surfaceBrush,
                CornerRadius = ParseCornerRadius(cornerRadius),
                Padding = new Thickness(16, 12, 16, 12),
                BorderBrush = borderBrush,
                BorderThickness = isFirst ? new Thickness(1) : new Thickness(1, 0, 1, 1),
                Tag = mod
            };
            // Column layout: the icon at its natural width, the info panel taking the remaining
            // space, and the switch at its natural width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // 模组图标
            var iconText = new FontIcon
            {
                Glyph = "\uEA86",
                FontSize = 20,
                Foreground = secondaryBrush,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 14, 0)
            };
            Grid.SetColumn(iconText, 0);
            grid.Children.Add(iconText);

            // 模组信息
            var infoPanel = new StackPanel
            {
                Spacing = 2,
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(infoPanel, 1);

            var nameBlock = new TextBlock
            {
                Text = mod.DisplayName,
                FontWeight = FontWeights.SemiBold,
                Foreground = primaryBrush,
                TextTrimming = TextTrimming.CharacterEllipsis
            };
            infoPanel.Children.Add(nameBlock);

            // Loader, version and description are joined with " | " in that order, skipping blank
            // ones; version "1.0" and description "Adds maps" with no loader give "1.0 | Adds
            // maps", and when all three are blank the second line is omitted.
            var metaList = new List<string>();
            if (!string.IsNullOrWhiteSpace(mod.Loader))
                metaList.Add(mod.Loader);
            if (!string.IsNullOrWhiteSpace(mod.Version))
                metaList.Add(mod.Version);
            if (!string.IsNullOrWhiteSpace(mod.Description))
                metaList.Add(mod.Description);

            if (metaList.Count > 0)
            {
                var metaBlock = new TextBlock
                {
                    Text = string.Join(" | ", metaList),
                    FontSize = 12,
                    Foreground = secondaryBrush,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    MaxLines = 1
                };
                infoPanel.Children.Add(metaBlock);
            }

            grid.Children.Add(infoPanel);

            // 启用/禁用开关
            var toggle = new ToggleSwitch
            {
                IsOn = mod.Enabled,
                Tag = mod,
                MinWidth = 0,
                VerticalAlignment = VerticalAlignment.Center
            };
            // The switch starts at mod.Enabled, so it can only be turned on for a file that
            // currently ends in .disabled, which the handler relies on when it strips that suffix.
            toggle.Toggled += ModToggle_Toggled;
            Grid.SetColumn(toggle, 2);
            grid.Children.Add(toggle);

            ModList.Children.Add(grid);
        }
    }

    /// <summary>
    /// Builds a ModInfo for each qualifying file in the top level of the folder only and returns
    /// them sorted by DisplayName, ignoring case.
    /// </summary>
    private static List<ModInfo> ScanMods(string modsPath)
    {
        var mods = new List<ModInfo>();
        if (!Directory.Exists(modsPath)) return mods;

        foreach (var file in Directory.EnumerateFiles(modsPath))
        {
            var ext = Path.GetExtension(file);
            bool enabled;

            // A plain .jar counts as enabled and .jar.disabled as disabled; any other file, such
            // as readme.disabled, is skipped.
            if (ext.Equals(".jar", StringComparison.OrdinalIgnoreCase))
            {
                enabled = true;
            }
            else if (ext.Equals(".disabled", StringComparison.OrdinalIgnoreCase) && file.EndsWith(".jar.disabled", StringComparison.OrdinalIgnoreCase))
            {
                enabled = false;
            }
            else
            {
                continue;
            }

            // The fallback name drops .jar or .jar.disabled: "foo.jar.disabled" is cut to
            // "foo.jar" and then to "foo".
            var modInfo = new ModInfo
            {
                FilePath = file,
                FileName = Path.GetFileName(file),
                Enabled = enabled,
                DisplayName = Path.GetFileNameWithoutExtension(enabled ? file : file[..^".disabled".Length])
            };

            // 尝试从 jar 中读取元数据
            try
            {
                // fabric.mod.json is preferred, and META-INF/mods.toml is read only when that
                // entry is absent. Any failure ends the lookup but keeps whatever was already set
                // and still lists the mod; causes include a file that is not an archive, bad JSON,
                // or a non-string value.
                using var archive = ZipFile.OpenRead(file);
                // 尝试 Fabric mod metadata
                var fabricEntry = archive.GetEntry("fabric.mod.json");
                if (fabricEntry != null)
                {
                    using var stream = fabricEntry.Open();
                    using var doc = JsonDocument.Parse(stream);
                    var root = doc.RootElement;
                    modInfo.Loader = "Fabric";
                    // Each property is optional; a present but null name keeps the
                    // filename-derived DisplayName.
                    if (root.TryGetProperty("name", out var nameEl))
                        modInfo.DisplayName = nameEl.GetString() ?? modInfo.DisplayName;
                    if (root.TryGetProperty("version", out var verEl))
                        modInfo.Version = verEl.GetString();
                    if (root.TryGetProperty("description", out var descEl))
                        modInfo.Description = descEl.GetString();
                }
                else
                {
                    // 尝试 Forge mod metadata
                    var forgeEntry = archive.GetEntry("META-INF/mods.toml");
                    if (forgeEntry != null)
                    {
                        using var stream = forgeEntry.Open();
                        using var reader = new StreamReader(stream);
                        modInfo.Loader = "Forge";
                        string? line;
                        // The TOML is scanned line by line by key prefix rather than parsed: the
                        // last non-blank displayName and description win, while version keeps the
                        // first non-blank value because of the IsNullOrWhiteSpace guard.
                        while ((line = reader.ReadLine()) != null)
                        {
                            line = line.Trim();
                            if (line.StartsWith("displayName", StringComparison.OrdinalIgnoreCase))
                            {
                                var val = ExtractTomlValue(line);
                                if (!string.IsNullOrWhiteSpace(val))
                                    modInfo.DisplayName = val;
                            }
                            else if (line.StartsWith("version", StringComparison.OrdinalIgnoreCase) && string.IsNullOrWhiteSpace(modInfo.Version))
                            {
                                var val = ExtractTomlValue(line);
                                if (!string.IsNullOrWhiteSpace(val))
                                    modInfo.Version = val;
                            }
                            else if (line.StartsWith("description", StringComparison.OrdinalIgnoreCase))
                            {
                                var val = ExtractTomlValue(line);
                                if (!string.IsNullOrWhiteSpace(val))
                                    modInfo.Description = val;
                            }
                        }
                    }
                }
            }
            catch
            {
                // 读取元数据失败，已捕获则忽略
            }

            mods.Add(modInfo);
        }

        // Sorting happens after all files are read, so the order follows metadata names where they
        // were found.
        return mods.OrderBy(m => m.DisplayName, StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// Returns the text after the first '=', trimmed of spaces and then of surrounding double and
    /// single quotes, or null if there is no '=' or nothing remains. version = "1.2.3" gives 1.2.3,
    /// and description=''' gives null, so a multi-line value leaves the field unchanged.
    /// </summary>
    private static string? ExtractTomlValue(string line)
    {
        var idx = line.IndexOf('=');
        if (idx < 0) return null;
        var val = line[(idx + 1)..].Trim().Trim('"').Trim('\'');
        return string.IsNullOrWhiteSpace(val) ? null : val;
    }

    private async void ModToggle_Toggled(object sender, RoutedEventArgs e)
    {
        if (sender is not ToggleSwitch toggle) return;
        if (toggle.Tag is not ModInfo mod) return;

        // The switch is disabled until its rename ends, so a second flip never renames from a path
        // the first one is still moving.
        toggle.IsEnabled = false;
        try
        {
            // The new state is read from the switch: off appends .disabled, and on removes the
            // last nine characters, so a.jar becomes a.jar.disabled and back again.
            var newPath = !toggle.IsOn
                ? mod.FilePath + ".disabled"
                : mod.FilePath[..^".disabled".Length];

            // The rename runs off the UI thread; the ModInfo is updated only after it succeeds,
            // which keeps FilePath equal to the file on disk.
            await Task.Run(() => File.Move(mod.FilePath, newPath));

            mod.FilePath = newPath;
            mod.FileName = Path.GetFileName(newPath);
            mod.Enabled = toggle.IsOn;
        }
        catch (Exception ex)
        {
            // The switch is flipped back with the handler detached, so the revert does not start a
            // second rename; the error is then reported through LogPage.Error.
            toggle.Toggled -= ModToggle_Toggled;
            toggle.IsOn = !toggle.IsOn;
            toggle.Toggled += ModToggle_Toggled;
            LogPage.Error($"切换模组失败: {ex.Message}", "");
        }
        finally { toggle.IsEnabled = true; }
    }

    private void OpenModFolder_Click(object sender, RoutedEventArgs e)
    {
        // Without a server there is no folder. The folder is created first so the shell always has
        // a target; shell execution opens it with the system's default handler, and any launch
        // error is ignored.
        if (_modsPath.Length == 0) return;
        if (!Directory.Exists(_modsPath))
            Directory.CreateDirectory(_modsPath);
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_modsPath) { UseShellExecute = true });
        }
        catch { }
    }

    /// <summary>
    /// Accepts one value for all corners, or four comma-separated values in CornerRadius order:
    /// top-left, top-right, bottom-right, bottom-left. Its only caller is the row loop, which
    /// passes exactly these forms.
    /// </summary>
    private static CornerRadius ParseCornerRadius(string s)
    {
        var parts = s.Split(',');
        if (parts.Length == 1)
            return new CornerRadius(double.Parse(parts[0]));
        return new CornerRadius(
            double.Parse(parts[0]), double.Parse(parts[1]),
            double.Parse(parts[2]), double.Parse(parts[3]));
    }

    private void BreadcrumbServers_Tapped(object sender, TappedRoutedEventArgs e)
    {
        // Goes back to the server list with a slide from the left and no parameter.
        Frame.Navigate(typeof(ServerListPage), null, new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo { Effect = Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbServer_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_server == null) return;
        // Returns to the role detail page with the same server, using an empty role name when none
        // was passed in.
        Frame.Navigate(typeof(ServerRoleDetailPage),
            new Quariro.NEL.Views.Servers.ServerRoleDetailContext { Server = _server, RoleName = _roleName ?? "" },
            new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo
            {
                Effect = Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionEffect.FromLeft
            });
    }

    private void Breadcrumb_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        // Hover dims the breadcrumb to the secondary text brush, and PointerExited restores the
        // primary brush set in XAML.
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }
}
