/*
 * Contract for getting and renewing AuthenticationEntity values. The caller supplies an SAuth
 * source and a callback that answers an OTP entity with a string.
 */
using WebSrv.Entities;

namespace WebSrv.Abstractions;

public interface IAuthenticationService
{
    Task<AuthenticationEntity> RefreshAsync(AuthenticationEntity current, CancellationToken ct = default);
    Task<AuthenticationEntity> LoginAsync(CancellationToken ct = default);
    void SetAuthFactory(Func<Task<SAuth>> sauthFactory);
    void SetOtpCallback(Func<LoginOTPEntity, Task<string>> callback);
}
