namespace WebSrv.Entities.Requests;

public sealed class ItemPurchaseRequest
{
    public string? ItemID { get; set; }
    public int BuyPath { get; set; }
}

public sealed class BuyItemRequest
{
    public string? ItemID { get; set; }
    public int Count { get; set; } = 1;
}

public sealed class BuyItemResultRequest
{
    public string? OrderID { get; set; }
}

public sealed class ItemSearchByTypeRequest
{
    public int MasterTypeId { get; set; }
    public string? VipOnly { get; set; }
    public int ActivityOnly { get; set; }
    public int IsPurchased { get; set; }
    public int SortType { get; set; }
    public int AscFlag { get; set; }
    public int Offset { get; set; }
    public int Length { get; set; }
    public int MinRarity { get; set; }
    public int Version { get; set; }
    public int UserItemCount { get; set; }
}

public sealed class ItemAvailableQueryRequest
{
    public int Offset { get; set; }
    public int Length { get; set; }
    public EItemType ItemType { get; set; }
    public string? MasterType { get; set; }
    public bool NetworkTag { get; set; }
    public int Version { get; set; }
    public bool IsHas { get; set; }
}

public sealed class SearchItemListWithItemChannelRequest
{
    public List<string> ItemIDList { get; set; } = [];
    public int ChannelID { get; set; }
    public bool IsHas { get; set; }
    public bool WithPrice { get; set; }
    public bool WithTitleImage { get; set; }
}

public sealed class SearchChannelByItemIDListRequest
{
    public int ChannelID { get; set; }
    public List<string> ItemIDList { get; set; } = [];
}
