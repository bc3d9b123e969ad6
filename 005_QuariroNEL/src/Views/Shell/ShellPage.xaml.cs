/*
 * The signed-in frame: a navigation pane whose item tags are the page service keys, a content
 * frame that shows the chosen page, the signed-in user and log out. Log out turns auto-login off,
 * so the login page does not sign the same user in again, and returns to the login page.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Ankh.Client;
using Quariro.Helios.Client;
using Quariro.NEL.Contracts;
using Quariro.NEL.Views.Log;

namespace Quariro.NEL.Views.Shell;

public sealed partial class ShellPage : Page
{
    private readonly IPageService _pageService;

    public ShellPage()
    {
        InitializeComponent();
        _pageService = App.Services.GetRequiredService<IPageService>();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        var loggedIn = QuariroClient.IsLogin();
        UserNameText.Text = loggedIn ? QuariroClient.Auth.User?.Name ?? "" : "未登录";
        LogoutBtn.Content = loggedIn ? "退出登录" : "返回登录";
        // Selecting the first item raises SelectionChanged, which opens the home page.
        NavView.SelectedItem = NavView.MenuItems[0];
    }

    private void NavView_SelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        var key = args.IsSettingsSelected ? "Settings" : (args.SelectedItem as NavigationViewItem)?.Tag as string;
        if (key is null) return;
        var pageType = _pageService.GetPageType(key);
        if (ContentFrame.CurrentSourcePageType == pageType) return;
        ContentFrame.Navigate(pageType, null, new EntranceNavigationTransitionInfo());
    }

    private void Logout_Click(object sender, RoutedEventArgs e)
    {
        AuthManager.AnkhCache.AutoLogin = false;
        QuariroClient.Auth.Logout();
        LogPage.Info("已退出登录");
        App.MainWindow?.NavigateToLogin();
    }
}
