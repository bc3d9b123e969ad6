/*
 * Lists the saved game accounts as cards built in code; each card can make its account the
 * default or remove it. A pasted sauth text is signed in on the web API (settings.json's
 * ServerConfig) and saved as a game account under the entity id the sign-in gives; the first one
 * becomes the default. Changing or removing the default goes through App.State, which tells the
 * server pages that the default account changed.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;
using Quariro.NEL.Views.Log;
using WebSrv.Entities;

namespace Quariro.NEL.Views.Accounts;

public sealed partial class AccountsPage : Page
{
    public AccountsPage()
    {
        InitializeComponent();
        ActualThemeChanged += (_, _) => RefreshAccounts();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        RefreshAccounts();
    }

    private void RefreshAccounts()
    {
        AccountsPanel.Children.Clear();
        List<GameAccount> accounts = [];
        try { if (QuariroClient.IsLogin()) accounts = ThridManager.GetGameAccounts().ToList(); } catch { }
        EmptyText.Visibility = accounts.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        var defaultId = App.State.DefaultAccountEntityId;
        foreach (var account in accounts)
            AccountsPanel.Children.Add(BuildCard(account, account.EntityID == defaultId));
    }

    private async void AddAccount_Click(object sender, RoutedEventArgs e)
    {
        var text = SauthBox.Text.Trim();
        if (text.Length == 0) return;
        AddAccountButton.IsEnabled = false;
        try
        {
            var account = await ThridManager.AddAccountAsync(text);
            if (App.State.DefaultAccountEntityId is null)
                await App.State.SetDefaultAccountAsync(account);
            LogPage.Info($"已添加游戏账号 {account.EntityID}");
            ShowInfo($"已添加游戏账号 {account.EntityID}", InfoBarSeverity.Success);
            SauthBox.Text = "";
        }
        catch (Exception ex)
        {
            LogPage.Error("添加游戏账号失败: " + ex.Message);
            ShowInfo("添加游戏账号失败：" + ex.Message, InfoBarSeverity.Error);
        }
        finally
        {
            AddAccountButton.IsEnabled = true;
        }
        RefreshAccounts();
    }

    private Border BuildCard(GameAccount account, bool isDefault)
    {
        var res = Application.Current.Resources;
        var grid = new Grid { ColumnSpacing = 12 };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var info = new StackPanel { Spacing = 2, VerticalAlignment = VerticalAlignment.Center };
        info.Children.Add(new TextBlock
        {
            Text = (string.IsNullOrWhiteSpace(account.Nick) ? account.Username : account.Nick) + (isDefault ? "（默认）" : ""),
            Style = (Style)res["BodyStrongTextBlockStyle"]
        });
        info.Children.Add(new TextBlock
        {
            Text = account.EntityID,
            Style = (Style)res["CaptionTextBlockStyle"],
            Foreground = (Brush)res["TextFillColorSecondaryBrush"],
            IsTextSelectionEnabled = true
        });
        grid.Children.Add(info);

        var defaultBtn = new Button { Content = "设为默认", IsEnabled = !isDefault, VerticalAlignment = VerticalAlignment.Center };
        defaultBtn.Click += async (_, _) =>
        {
            try
            {
                await App.State.SetDefaultAccountAsync(account);
                LogPage.Info($"默认游戏账号已切换为 {account.EntityID}");
            }
            catch (Exception ex)
            {
                ShowInfo("设置默认账号失败：" + ex.Message, InfoBarSeverity.Error);
            }
            RefreshAccounts();
        };
        Grid.SetColumn(defaultBtn, 1);
        grid.Children.Add(defaultBtn);

        var removeBtn = new Button { Content = "删除", VerticalAlignment = VerticalAlignment.Center };
        removeBtn.Click += (_, _) =>
        {
            ThridManager.GetGameAuthCache().RemoveGameAccount(account);
            if (isDefault)
                App.State.ClearDefaultAccount();
            LogPage.Info($"已删除游戏账号 {account.EntityID}");
            RefreshAccounts();
        };
        Grid.SetColumn(removeBtn, 2);
        grid.Children.Add(removeBtn);

        return new Border
        {
            Child = grid,
            Padding = new Thickness(16),
            CornerRadius = new CornerRadius(8),
            BorderThickness = new Thickness(1),
            Background = (Brush)res["CardBackgroundFillColorDefaultBrush"],
            BorderBrush = (Brush)res["CardStrokeColorDefaultBrush"]
        };
    }

    private void ShowInfo(string message, InfoBarSeverity severity)
    {
        InfoBar.Message = message;
        InfoBar.Severity = severity;
        InfoBar.IsOpen = true;
    }
}
