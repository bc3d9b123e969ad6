/*
 * The shop of one server, opened from the skin page of a role; the breadcrumb leads back to the
 * server list or to that skin page.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;

namespace Quariro.NEL.Views.Servers;

public sealed partial class ServerGameShopPage : Page
{
    private ServerGameShopContext? _context;

    public ServerGameShopPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        _context = e.Parameter as ServerGameShopContext;
        BreadcrumbServerText.Text = _context?.Server.Name ?? "";
        await ShopPanel.LoadAsync(_context?.Server.GameId);
    }

    private void BreadcrumbServers_Tapped(object sender, TappedRoutedEventArgs e)
    {
        Frame.Navigate(typeof(ServerListPage), null, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbSkin_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_context is null) return;
        Frame.Navigate(typeof(ServerSkinPage), new ServerSkinPageContext { Server = _context.Server, RoleName = _context.RoleName },
            new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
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
