/*
 * Declares purchase and shop endpoints, all of them authenticated POST calls without encryption.
 * Each field's delegate type fixes the response entity and the request body: entity delegates
 * return one entity, list delegates a list. The request types chain together: item types are
 * searched by game item, shop items by item type, and details by item id. IsPurchaseItem returns
 * only the base entity.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemPurchaseContainer
{
    [WebSrvApi("/user-item-purchase", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate< ItemPurchaseEntity, ItemPurchaseRequest> PurchaseItem;
    
    [WebSrvApi("/item/user-is-purchase-item", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate<EntityBase, ItemIDRequest> IsPurchaseItem;
    
    [WebSrvApi("/mc-item-buy", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate< BuyItemEntity, BuyItemRequest> BuyItem;
    
    [WebSrvApi("/buy-item-result", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate< BuyItemResultEntity, BuyItemResultRequest> BuyItemResult;
    
    [WebSrvApi("/shop-item-type/query/search-by-gc-item", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<ShopItemTypeEntity,SearchShopItemTypeByGameRequest> QueryShopItemType;
    
    [WebSrvApi("/shop-item/query/search-by-gc-item-type", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate< ShopItemEntity, SearchShopItemByItemTypeRequest> QueryShopItem;
    
    [WebSrvApi("/mc-item-details/get-info", Method.Post, EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate< ShopItemInfoEntity, ItemIDRequest> GetItemDetails; 
}
