/*
 * Declares two version lookups that return MCVersionEntity lists, one for several items in a
 * single request and one for a single item. Both are authenticated POST calls with no encryption.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemMCVersionContainer
{
      
    [WebSrvApi("/item-mc-version/query/search-by-items", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<MCVersionEntity,ItemIDsRequest> GetVersionListByItems;
    
    [WebSrvApi("/item-mc-version/query/search-by-item", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<MCVersionEntity,SearchListByItemIDRequest> GetVersionListByItem;
}
