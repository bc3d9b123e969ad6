using Quariro.Common.Concurrent;
using WebSrv.Abstractions.Launcher;
using WebSrv.Entities;

namespace WebSrv.Abstractions;

/// <summary>
/// The program's IWebSrvCore: the signed-in session (AuthEntity) and the key of the last login
/// answer, with the algorithms of WebSrvCrypto. Login routes (resources without a leading slash)
/// use the login key, every other route the session token.
/// </summary>
public sealed class WebSrvCore : IWebSrvCore
{
    private volatile LoginOTPEntity? _login;

    public WebSrvCore(ServerConfig config)
    {
        WebSrv = new WebApiService(this, config);
    }

    public RWAsyncLocker<AuthenticationEntity> AuthEntity { get; } = new(null!);

    public WebApiService WebSrv { get; }

    /// <summary>Keeps the login-otp answer whose OtpToken keys the login routes.</summary>
    public void SetLoginKey(LoginOTPEntity login) => _login = login;

    public string ComputeDynamicToken(string resource, string body)
        => WebSrvCrypto.Sign(SessionToken(), resource, body);

    public byte[] HttpEncrypt(string resource, string plainJson)
    {
        if (resource.StartsWith('/'))
            return WebSrvCrypto.Encrypt(SessionToken(), plainJson);
        var login = _login ?? throw new InvalidOperationException("login-otp has not been answered");
        return WebSrvCrypto.EncryptLogin(login.Aid, login.OtpToken!, plainJson);
    }

    public string HttpDecrypt(byte[] cipher) => WebSrvCrypto.Decrypt(SessionToken(), cipher);

    public string ParseLoginResponse(byte[] raw)
        => WebSrvCrypto.Decrypt((_login ?? throw new InvalidOperationException("login-otp has not been answered")).OtpToken!, raw);

    public void Logout()
    {
        _login = null;
        AuthEntity.SetAsync(null!).GetAwaiter().GetResult();
    }

    private string SessionToken()
        => AuthEntity.Value?.Token ?? throw new InvalidOperationException("not signed in");
}
