/*
 * The hub of one role on one server, opened by the role page's enter button: shows the role and
 * leads to the role's mods, plugins and launch settings, each page getting the server, the role
 * and the default account's manager.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;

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
