/*
 * Declares one authenticated POST endpoint that returns price entities for the items named in an
 * ItemIDsRequest.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemPriceContainer
{
       
    [WebSrvApi("/item-price/query/search-by-items", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<ItemPriceEntity,ItemIDsRequest> QueryByItems;
}
