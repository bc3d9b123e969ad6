/*
 * The shop of the server last picked in the server list.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace Quariro.NEL.Views.Shop;

public sealed partial class ShopPage : Page
{
    public ShopPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        ServerNameText.Text = App.State.SelectedServerName is { } name ? $"当前服务器：{name}" : "未选择服务器";
        await ShopPanel.LoadAsync(App.State.SelectedGameId);
    }
}
