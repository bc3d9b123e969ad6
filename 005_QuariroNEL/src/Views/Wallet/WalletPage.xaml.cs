/*
 * Shows the default game account's currency, read with QueryUserCurrency into a UserCurrencyInfo.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;
using Quariro.NEL.Services;

namespace Quariro.NEL.Views.Wallet;

public sealed partial class WalletPage : Page
{
    public WalletPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        await LoadAsync();
    }

    private async void Refresh_Click(object sender, RoutedEventArgs e) => await LoadAsync();

    private async Task LoadAsync()
    {
        InfoBar.IsOpen = false;
        ThridManager? manager = null;
        try { manager = await ThridManager.GetDefaultInstanceAsync(); } catch { }
        if (manager is null)
        {
            AccountText.Text = "未设置默认游戏账号";
            ShowCurrency(null);
            return;
        }
        AccountText.Text = $"游戏账号：{manager.GameAccount?.Nick ?? manager.GameAccount?.EntityID}";

        try
        {
            var resp = await manager.GameAPI.LauncherAPI.QueryUserCurrency();
            if (resp.Code != 0 || resp.Entity is null)
                throw new InvalidOperationException(resp.Message);
            var raw = resp.Entity;
            ShowCurrency(new UserCurrencyInfo
            {
                Diamonds = raw.Diamonds,
                Emeralds = raw.Emeralds,
                PaidDiamonds = raw.PaidDiamonds,
                FreeDiamonds = raw.FreeDiamonds,
                Credits = raw.Credits,
                LastCash = raw.LastCash,
                CurrentCash = raw.CurrentCash,
                CurrencyTime = raw.CurrencyTime,
                LastCashTime = raw.LastCashTime,
                CurrentCashTime = raw.CurrentCashTime,
                Raw = raw
            });
        }
        catch (Exception ex)
        {
            ShowCurrency(null);
            InfoBar.Message = "读取货币失败：" + ex.Message;
            InfoBar.Severity = InfoBarSeverity.Error;
            InfoBar.IsOpen = true;
        }
    }

    private void ShowCurrency(UserCurrencyInfo? info)
    {
        DiamondsText.Text = info?.Diamonds.ToString() ?? "--";
        PaidDiamondsText.Text = info?.PaidDiamonds.ToString() ?? "--";
        FreeDiamondsText.Text = info?.FreeDiamonds.ToString() ?? "--";
        EmeraldsText.Text = info?.Emeralds.ToString() ?? "--";
        CreditsText.Text = info?.Credits.ToString() ?? "--";
        CurrentCashText.Text = info?.CurrentCash.ToString() ?? "--";
    }
}
