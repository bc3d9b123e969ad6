/*
 * The hub of one role on one server, opened by the role page's enter button: shows the role and
 * the saved launch mode (saved into the state's LaunchCfg when changed), launches it through RoleLauncher with the game, its client download and its server addresses
 * from the default account's GameAPI (progress in the bar below), and leads to the role's mods,
 * plugins and launch settings, each page getting the server, the role and the default account's
 * manager.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;
using Quariro.NEL.Views.Log;
using Quariro.Thrid.Game;
using Quariro.Thrid.State;
using WebSrv.Entities;

namespace Quariro.NEL.Views.Servers;

public sealed partial class ServerRoleDetailPage : Page
{
    private ServerItem? _server;
    private string _roleName = "";
    private ThridManager? _manager;

    public ServerRoleDetailPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        if (e.Parameter is not ServerRoleDetailContext ctx) return;
        _server = ctx.Server;
        _roleName = ctx.RoleName;
        App.State.SelectedRoleName = _roleName;

        BreadcrumbServerText.Text = _server.Name;
        RoleNameText.Text = string.IsNullOrWhiteSpace(_roleName) ? "未选择角色" : _roleName;
        RoleInitialText.Text = string.IsNullOrEmpty(_roleName) ? "?" : _roleName[..1].ToUpper();
        ServerInfoText.Text = string.IsNullOrWhiteSpace(_server.GameVersion) ? _server.Name : $"{_server.Name} · {_server.GameVersion}";

        try { _manager = await ThridManager.GetDefaultInstanceAsync(); } catch { }
        if (_manager == null)
            ShowInfo("请先登录并设置默认游戏账号", InfoBarSeverity.Warning);
        else
            LaunchModeCombo.SelectedIndex = (int)(State().Config.LaunchCfg ?? LaunchConfig.Default).Mode;
    }

    // The same three keys as ServerLaunchSettingsPage, so both pages reach the same state.
    private LaunchStateService State() =>
        LaunchStateFactory.Get(QuariroClient.Auth.User?.Id.ToString() ?? "0", _manager!.GameAccount?.EntityID ?? "", _server!.GameId);

    /// <summary>
    /// Saves the chosen mode (the items follow LaunchMode's order) as ServerLaunchSettingsPage saves
    /// the memory: into the state's LaunchConfig, assigned back.
    /// </summary>
    private void LaunchMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_server == null || _manager == null || LaunchModeCombo.SelectedIndex < 0) return;
        var state = State();
        var mode = (LaunchMode)LaunchModeCombo.SelectedIndex;
        var launchCfg = state.Config.LaunchCfg ?? new LaunchConfig();
        if (launchCfg.Mode == mode) return;
        launchCfg.Mode = mode;
        state.Config.LaunchCfg = launchCfg;
    }

    private async void Launch_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null || _manager == null || string.IsNullOrWhiteSpace(_roleName))
        {
            ShowInfo("请先登录并设置默认游戏账号，再选择角色", InfoBarSeverity.Warning);
            return;
        }
        var gameId = _server.GameId;
        LaunchButton.IsEnabled = false;
        LaunchPanel.Visibility = Visibility.Visible;
        var progress = new Progress<LaunchProgressUpdate>(p =>
        {
            LaunchProgress.IsIndeterminate = p.Percent is null;
            LaunchProgress.Value = p.Percent ?? 0;
            LaunchStatusText.Text = p.Message;
        });
        try
        {
            ((IProgress<LaunchProgressUpdate>)progress).Report(new LaunchProgressUpdate("正在获取服务器信息"));
            var game = (await _manager.GameAPI.GetNetGameListAsync()).FirstOrDefault(g => g.EntityID == gameId)
                ?? throw new InvalidOperationException("未找到该服务器的游戏信息");
            var download = (await _manager.GameAPI.ItemDownloadAPI.GetDownloadInfo(new ItemIDRequest(gameId))).Entity
                ?? throw new InvalidOperationException("未取得客户端下载信息");
            var addresses = await _manager.GameAPI.GetServerAddressesAsync(gameId);
            if (addresses.Count == 0) throw new InvalidOperationException("未取得服务器地址");
            var result = await RoleLauncher.LaunchAsync(State(), _roleName, game, [download], addresses, progress);
            if (!result.Success) throw new InvalidOperationException(result.ErrorMessage);
            LogPage.Info($"已启动角色 {_roleName}（{_server.Name}）");
            ShowInfo($"角色 {_roleName} 已启动", InfoBarSeverity.Success);
        }
        catch (Exception ex)
        {
            LogPage.Error($"启动角色 {_roleName} 失败: {ex.Message}");
            ShowInfo("启动失败：" + ex.Message, InfoBarSeverity.Error);
            LaunchPanel.Visibility = Visibility.Collapsed;
        }
        finally
        {
            LaunchButton.IsEnabled = true;
        }
    }

    private void OpenMods_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null) return;
        Frame.Navigate(typeof(ServerModPage), new ServerModContext { Server = _server, Manager = _manager!, RoleName = _roleName }, SlideFromRight());
    }

    private void OpenPlugins_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null) return;
        Frame.Navigate(typeof(ServerPluginSelectionPage), new ServerPluginContext { Server = _server, Manager = _manager!, RoleName = _roleName }, SlideFromRight());
    }

    private void OpenLaunchSettings_Click(object sender, RoutedEventArgs e)
    {
        if (_server == null) return;
        Frame.Navigate(typeof(ServerLaunchSettingsPage), new ServerLaunchSettingsContext { Server = _server, Manager = _manager!, RoleName = _roleName }, SlideFromRight());
    }

    private static SlideNavigationTransitionInfo SlideFromRight() => new() { Effect = SlideNavigationTransitionEffect.FromRight };

    private void BreadcrumbServers_Tapped(object sender, TappedRoutedEventArgs e)
    {
        Frame.Navigate(typeof(ServerListPage), null, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbRoles_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_server == null) return;
        Frame.Navigate(typeof(ServerRolePage), _server, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private void ShowInfo(string message, InfoBarSeverity severity)
    {
        InfoBar.Message = message;
        InfoBar.Severity = severity;
        InfoBar.IsOpen = true;
    }

    private void Breadcrumb_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb) tb.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb) tb.Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }
}
