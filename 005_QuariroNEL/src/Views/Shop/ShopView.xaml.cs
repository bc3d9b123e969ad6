/*
 * The shop of one game, shared by the shop page and a server's shop page: the game's shop item
 * types, the items of the chosen type, the chosen item's details, and buying it. A purchase is
 * placed with BuyItem and its result read back with BuyItemResult; what the server answers (paid
 * or not) is shown to the user.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Quariro.Helios.Client;
using Quariro.NEL.Views.Log;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace Quariro.NEL.Views.Shop;

public sealed partial class ShopView : UserControl
{
    private ThridManager? _manager;
    private string? _gameId;

    public ShopView()
    {
        InitializeComponent();
    }

    public async Task LoadAsync(string? gameId)
    {
        _gameId = gameId;
        TypeList.Items.Clear();
        ItemList.Items.Clear();
        ShowDetail(null);
        if (string.IsNullOrWhiteSpace(gameId))
        {
            ShowEmpty("请先在服务器页选择服务器");
            return;
        }

        try { _manager = await ThridManager.GetDefaultInstanceAsync(); } catch { }
        if (_manager is null)
        {
            ShowEmpty("请先登录并设置默认游戏账号");
            return;
        }

        try
        {
            var resp = await _manager.GameAPI.ItemPurchaseAPI.QueryShopItemType(new SearchShopItemTypeByGameRequest(gameId));
            if (resp.Code != 0)
                throw new InvalidOperationException(resp.Message);
            var types = (resp.Entities ?? [])
                .OrderBy(t => int.TryParse(t.Sort, out var sort) ? sort : int.MaxValue)
                .ToList();
            foreach (var type in types)
                TypeList.Items.Add(new ListViewItem { Content = type.Name ?? type.EntityID, Tag = type });
            if (types.Count == 0)
                ShowEmpty("该服务器暂无商品");
            else
                TypeList.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            ShowInfo("读取商品分类失败：" + ex.Message, InfoBarSeverity.Error);
        }
    }

    private async void TypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_manager is null || TypeList.SelectedItem is not ListViewItem { Tag: ShopItemTypeEntity type }) return;
        ItemList.Items.Clear();
        ShowDetail(null);
        EmptyText.Visibility = Visibility.Collapsed;
        LoadingRing.IsActive = true;
        try
        {
            var resp = await _manager.GameAPI.ItemPurchaseAPI.QueryShopItem(new SearchShopItemByItemTypeRequest
            {
                GCItemID = _gameId,
                ItemType = type.EntityID,
                Offset = 0,
                Length = 100
            });
            if (resp.Code != 0)
                throw new InvalidOperationException(resp.Message);
            foreach (var item in resp.Entities ?? [])
                ItemList.Items.Add(new ListViewItem { Content = item.Name ?? item.EntityID, Tag = item });
            if (ItemList.Items.Count == 0)
                ShowEmpty("该分类暂无商品");
        }
        catch (Exception ex)
        {
            ShowInfo("读取商品失败：" + ex.Message, InfoBarSeverity.Error);
        }
        finally
        {
            LoadingRing.IsActive = false;
        }
    }

    private async void ItemList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_manager is null || ItemList.SelectedItem is not ListViewItem { Tag: ShopItemEntity item }) return;
        ShowDetail(item);
        try
        {
            var resp = await _manager.GameAPI.ItemPurchaseAPI.GetItemDetails(new ItemIDRequest(item.EntityID));
            // A later selection may have replaced this item while the details were on their way.
            if (resp.Code == 0 && resp.Entity is not null && ReferenceEquals(BuyBtn.Tag, item))
                DetailInfoText.Text = resp.Entity.Info ?? "";
        }
        catch (Exception ex)
        {
            DetailInfoText.Text = "读取商品详情失败：" + ex.Message;
        }
    }

    private async void Buy_Click(object sender, RoutedEventArgs e)
    {
        if (_manager is null || BuyBtn.Tag is not ShopItemEntity item) return;
        BuyBtn.IsEnabled = false;
        try
        {
            var order = await _manager.GameAPI.ItemPurchaseAPI.BuyItem(new BuyItemRequest { ItemID = item.EntityID });
            if (order.Code != 0 || order.Entity is null)
                throw new InvalidOperationException(order.Message);
            var result = await _manager.GameAPI.ItemPurchaseAPI.BuyItemResult(new BuyItemResultRequest { OrderID = order.Entity.OrderID });
            if (result.Code == 0 && result.Entity is { Paid: true })
            {
                LogPage.Info($"已购买 {item.Name}");
                ShowInfo($"购买成功：{item.Name}", InfoBarSeverity.Success);
            }
            else
            {
                LogPage.Warn($"购买未完成 {item.Name}: {result.Message}");
                ShowInfo($"订单 {order.Entity.OrderID} 未支付" + (string.IsNullOrWhiteSpace(result.Message) ? "" : "：" + result.Message), InfoBarSeverity.Warning);
            }
        }
        catch (Exception ex)
        {
            LogPage.Error($"购买失败 {item.Name}: {ex.Message}");
            ShowInfo("购买失败：" + ex.Message, InfoBarSeverity.Error);
        }
        finally
        {
            BuyBtn.IsEnabled = true;
        }
    }

    private void ShowDetail(ShopItemEntity? item)
    {
        BuyBtn.Tag = item;
        BuyBtn.IsEnabled = item is not null;
        DetailNameText.Text = item is null ? "请选择商品" : item.Name ?? item.EntityID;
        DetailInfoText.Text = "";
        DetailImage.Source = Uri.TryCreate(item?.ImageURL, UriKind.Absolute, out var uri) ? new BitmapImage(uri) : null;
    }

    private void ShowEmpty(string text)
    {
        EmptyText.Text = text;
        EmptyText.Visibility = Visibility.Visible;
    }

    private void ShowInfo(string message, InfoBarSeverity severity)
    {
        InfoBar.Message = message;
        InfoBar.Severity = severity;
        InfoBar.IsOpen = true;
    }
}
