/*
 * Declares the item download endpoints as attribute-tagged delegate fields. One takes a single
 * item id and returns one download entity; the other takes a list of ids and returns a list.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class ItemDownloadContainer
{
    [WebSrvApi("/user-item-download-v2", Method.Post,EncryptionType.NoEncryption,auth:true, domain:"")]
    public WebApiService.PostEntityDelegate<ItemDownloadEntity, ItemIDRequest> GetDownloadInfo;
    
    [WebSrvApi("/user-item-download-v2/get-list", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<ItemDownloadEntity, ItemIDListRequest> GetDownloadInfoList;
}
