/*
 * Shows who is signed in and which game account is the default one.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;

namespace Quariro.NEL.Views.Home;

public sealed partial class HomePage : Page
{
    public HomePage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        if (!QuariroClient.IsLogin())
        {
            UserNameText.Text = "未登录";
            UserIdText.Text = "";
            AccountNameText.Text = "--";
            AccountIdText.Text = "";
            return;
        }

        var user = QuariroClient.Auth.User;
        UserNameText.Text = user?.Name ?? "";
        UserIdText.Text = user is null ? "" : $"ID：{user.Id}";

        WebSrv.Entities.GameAccount? account = null;
        try { account = await ThridManager.GetDefaultAccountAsync(); } catch { }
        AccountNameText.Text = account is null ? "未设置，请在游戏账号页添加并设为默认"
            : string.IsNullOrWhiteSpace(account.Nick) ? account.Username : account.Nick;
        AccountIdText.Text = account?.EntityID ?? "";
    }
}
