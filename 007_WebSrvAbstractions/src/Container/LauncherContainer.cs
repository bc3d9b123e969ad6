/*
 * Declares account endpoints for user detail, currency and nickname, all authenticated. It also
 * declares an unauthenticated GET on its own full domain that returns a string-to-string
 * dictionary for the current IP address.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class LauncherContainer
{
    [WebSrvApi("/user-detail", Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.GetEntityDelegate<UserDetailEntity> GetUserDetail;
    
    [WebSrvApi("/user-currency/query", Method.Get,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.GetEntityDelegate<UserCurrencyEntity> QueryUserCurrency;
    
    [WebSrvApi("/nickname-setting",Method.Post,EncryptionType.NoEncryption,auth:true,domain:"")]
    public WebApiService.PostEntityDelegate<NicknameSettingEntity,NicknameSettingRequest> SetNickname;
    
    [WebSrvApi("/",Method.Get,EncryptionType.NoEncryption,auth:false,domain: "https://who.nie.netease.com")]
    public WebApiService.GetEntityDelegate<Dictionary<string,string>> GetCurrentIPAddress;
}
