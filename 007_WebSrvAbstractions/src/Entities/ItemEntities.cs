namespace WebSrv.Entities;

public sealed class ItemEntity : EntityBase
{
    public string? Name { get; set; }
    public int MasterTypeID { get; set; }
    public string? SecondaryTypeId { get; set; }
    public string? TitleImageURL { get; set; }
    public string? ImageURL { get; set; }
    public string? BriefSummary { get; set; }
    public string? DeveloperName { get; set; }
    public ulong PublishTime { get; set; }
    public float Diamonds { get; set; }
    public float Points { get; set; }
    public float Price { get; set; }
}

/// <summary>An item as one sales channel shows it.</summary>
public sealed class ItemChannelEntity : EntityBase
{
    public string? ItemID { get; set; }
    public int ChannelID { get; set; }
    public string? TitleImageUrl { get; set; }
}

/// <summary>Where an item (game, mod, patch) is downloaded from, per game version.</summary>
public sealed class ItemDownloadEntity : EntityBase
{
    public string? ItemID { get; set; }
    public EItemMasterType MasterType { get; set; }
    public int SubType { get; set; }
    public List<ItemDownloadSubEntity> SubEntities { get; set; } = [];
}

public sealed class ItemDownloadSubEntity
{
    /// <summary>Spelled as the launch code reads it.</summary>
    public EGameVersion GameVerison { get; set; }
    public string? ResUrl { get; set; }
    public string? ResMd5 { get; set; }
    public long ResSize { get; set; }
}

public sealed class MCVersionEntity : EntityBase
{
    public string? ItemID { get; set; }
    public EGameVersion MCVersion { get; set; }
}

public sealed class ItemPriceEntity : EntityBase
{
    public string? ItemID { get; set; }
    public float Diamonds { get; set; }
    public float Points { get; set; }
}

public sealed class ShopItemTypeEntity : EntityBase
{
    public string? Name { get; set; }
    public string? Sort { get; set; }
}

public sealed class ShopItemEntity : EntityBase
{
    public string? Name { get; set; }
    public string? ImageURL { get; set; }
    /// <summary>JSON text with the item the entry sells (item_id).</summary>
    public string? Info { get; set; }
}

public sealed class ShopItemInfoEntity : EntityBase
{
    public string? Name { get; set; }
    public string? Info { get; set; }
}

public sealed class ItemPurchaseEntity : EntityBase
{
    public string? ItemID { get; set; }
}

public sealed class BuyItemEntity : EntityBase
{
    public string? OrderID { get; set; }
}

public sealed class BuyItemResultEntity : EntityBase
{
    public string? OrderID { get; set; }
    public bool Paid { get; set; }
}

public sealed class ItemIDRequest
{
    public ItemIDRequest()
    {
    }

    public ItemIDRequest(string? itemId)
    {
        ItemID = itemId;
    }

    public string? ItemID { get; set; }
}

public sealed class ItemIDListRequest
{
    public List<string> ItemIDList { get; set; } = [];
}

public sealed class ItemIDsRequest
{
    public List<string> ItemIDs { get; set; } = [];
}

public sealed class SearchListByItemIDRequest
{
    public string? ItemID { get; set; }
    public int Offset { get; set; }
    public int Length { get; set; } = 10;
}

public sealed class SearchShopItemTypeByGameRequest
{
    public SearchShopItemTypeByGameRequest()
    {
    }

    public SearchShopItemTypeByGameRequest(string? gcItemId)
    {
        GCItemID = gcItemId;
    }

    public string? GCItemID { get; set; }
}

public sealed class SearchShopItemByItemTypeRequest
{
    public string? GCItemID { get; set; }
    public string? ItemType { get; set; }
    public int Offset { get; set; }
    public int Length { get; set; } = 10;
}
