/*
 * Declares skin endpoints, an authenticated query by type and a multi-skin settings update, both
 * POST calls returning GameTextureEntity lists.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class SkinContainer
{
    [WebSrvApi("/user-game-skin/query/search-by-type", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<GameTextureEntity,QueryGameSkinRequest> QuerySkin;
    
    [WebSrvApi("/user-game-skin-multi", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityListDelegate<GameTextureEntity,GameSkinSettingsRequest> SetSkinSettings;
}
