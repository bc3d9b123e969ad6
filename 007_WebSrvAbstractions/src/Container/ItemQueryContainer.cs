using RestSharp;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemQueryContainer
{
    [WebSrvApi("/item/query/available", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<ItemEntity, ItemAvailableQueryRequest> QueryAvailable;

    [WebSrvApi("/item/query/search-by-ids", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<ItemEntity, SearchItemListWithItemChannelRequest> QueryItemByIDS;

    [WebSrvApi("/item/query/search-by-id", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityDelegate<ItemEntity, ItemIDRequest> QueryItem;

    public Task<EntityResponse<ItemEntity>> QueryItemByID(string itemId) => QueryItem(new ItemIDRequest(itemId));
}
