using RestSharp;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemChannelContainer
{
    [WebSrvApi("/item-channel/query/search-by-item-ids", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<ItemChannelEntity, SearchChannelByItemIDListRequest> QueryByIDList;
}
