/*
 * Declares the login endpoints, none of which need authentication and all of which share one fixed
 * host. The two authentication calls use LoginEncryption, while LoginOTP goes unencrypted and
 * returns the entity that IAuthenticationService's OTP callback receives.
 */
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Entities;

namespace WebSrv.Abstractions.Container;

[WebSrvApi]
public class LoginContainer
{
    [WebSrvApi("authentication-otp",Method.Post,EncryptionType.LoginEncryption,false,domain:"x19obtcore.nie.netease.com:8443")]
    public WebApiService.PostEntityDelegate< AuthenticationEntity, AuthenticationOTPRequest> AuthenticationOTP;
    
    [WebSrvApi("authentication/update",Method.Post,EncryptionType.LoginEncryption,false,domain:"x19obtcore.nie.netease.com:8443")]
    public WebApiService.PostEntityDelegate< AuthenticationEntity , AuthenticationUpdateRequest> AuthenticationUpdate;
    
    [WebSrvApi("login-otp",Method.Post,EncryptionType.NoEncryption,false,domain:"x19obtcore.nie.netease.com:8443")]
    public WebApiService.PostEntityDelegate< LoginOTPEntity , LoginOTPRequest> LoginOTP;

}
