using System.Text.Json;
using WebSrv.Abstractions.Container;
using WebSrv.Entities;

namespace WebSrv.Abstractions;

/// <summary>
/// Signs a game account in from its sauth: login-otp (answers the OTP callback when the account
/// asks for one), then authentication-otp; the session goes into the core's AuthEntity.
/// </summary>
public sealed class AuthenticationService(WebSrvCore core) : IAuthenticationService
{
    private readonly LoginContainer _login = core.WebSrv.Create<LoginContainer>();
    private Func<Task<SAuth>>? _sauthFactory;
    private Func<LoginOTPEntity, Task<string>>? _otpCallback;

    public void SetAuthFactory(Func<Task<SAuth>> sauthFactory) => _sauthFactory = sauthFactory;

    public void SetOtpCallback(Func<LoginOTPEntity, Task<string>> callback) => _otpCallback = callback;

    public async Task<AuthenticationEntity> LoginAsync(CancellationToken ct = default)
    {
        var sauth = await (_sauthFactory ?? throw new InvalidOperationException("no sauth factory set"))();
        var sauthJson = JsonSerializer.Serialize(sauth);
        var otp = (await _login.LoginOTP(new LoginOTPRequest { SauthJson = sauthJson })).Entity
                  ?? throw new WebSrvApiException("login-otp answered no entity", "login-otp");
        core.SetLoginKey(otp);

        string? otpPwd = null;
        if (otp.Otp != 0)
            otpPwd = await (_otpCallback ?? throw new InvalidOperationException("the account asks for a one-time password"))(otp);
        ct.ThrowIfCancellationRequested();

        var auth = (await _login.AuthenticationOTP(new AuthenticationOTPRequest
                   {
                       SauthJson = sauthJson, OtpToken = otp.OtpToken, OtpPwd = otpPwd, Aid = otp.Aid
                   })).Entity
                   ?? throw new WebSrvApiException("authentication-otp answered no entity", "authentication-otp");
        return await core.AuthEntity.SetAsync(auth, ct);
    }

    public async Task<AuthenticationEntity> RefreshAsync(AuthenticationEntity current, CancellationToken ct = default)
    {
        var auth = (await _login.AuthenticationUpdate(new AuthenticationUpdateRequest { EntityID = current.EntityID, Token = current.Token })).Entity
                   ?? throw new WebSrvApiException("authentication/update answered no entity", "authentication/update");
        return await core.AuthEntity.SetAsync(auth, ct);
    }
}
