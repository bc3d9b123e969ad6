using System.Text.Json.Serialization;

namespace WebSrv.Entities;

/// <summary>The fields every entity of the web API carries.</summary>
public class EntityBase
{
    public string? EntityID { get; set; }
}

/// <summary>A game platform session as the platform's own sign-in hands it out (sauth JSON).</summary>
public sealed class SAuth
{
    [JsonPropertyName("gameid")] public string? GameId { get; set; }
    [JsonPropertyName("login_channel")] public string? LoginChannel { get; set; }
    [JsonPropertyName("app_channel")] public string? AppChannel { get; set; }
    [JsonPropertyName("platform")] public string? Platform { get; set; }
    [JsonPropertyName("sdkuid")] public string? SdkUid { get; set; }
    [JsonPropertyName("sessionid")] public string? SessionId { get; set; }
    [JsonPropertyName("udid")] public string? Udid { get; set; }
    [JsonPropertyName("deviceid")] public string? DeviceId { get; set; }
}

/// <summary>A game account saved in GameAuthCache; SauthJson is what it logs in with.</summary>
public sealed class GameAccount
{
    public string EntityID { get; set; } = string.Empty;
    public string? Username { get; set; }
    public string? Nick { get; set; }
    public string? Remark { get; set; }
    public bool Is4399 { get; set; }
    public string? SauthJson { get; set; }
}

/// <summary>A signed-in game account: EntityID is its user id, Token the session secret.</summary>
public sealed class AuthenticationEntity : EntityBase
{
    public string? Token { get; set; }
    public string? Account { get; set; }
}

/// <summary>Answer of login-otp; OtpToken keys the encrypted login routes that follow.</summary>
public sealed class LoginOTPEntity
{
    /// <summary>Non-zero when the account asks for a one-time password.</summary>
    public int Otp { get; set; }
    public string? OtpToken { get; set; }
    public int Aid { get; set; }
}

public sealed class LoginOTPRequest
{
    public string? SauthJson { get; set; }
}

public sealed class AuthenticationOTPRequest
{
    public string? SauthJson { get; set; }
    public string? OtpToken { get; set; }
    public string? OtpPwd { get; set; }
    public int Aid { get; set; }
}

public sealed class AuthenticationUpdateRequest
{
    public string? EntityID { get; set; }
    public string? Token { get; set; }
}

public sealed class UserDetailEntity : EntityBase
{
    public string? Name { get; set; }
}

public sealed class UserCurrencyEntity : EntityBase
{
    public uint Diamonds { get; set; }
    public uint Emeralds { get; set; }
    public uint PaidDiamonds { get; set; }
    public uint FreeDiamonds { get; set; }
    public uint Credits { get; set; }
    public uint LastCash { get; set; }
    public uint CurrentCash { get; set; }
    public uint CurrencyTime { get; set; }
    public uint LastCashTime { get; set; }
    public uint CurrentCashTime { get; set; }
}

public sealed class NicknameSettingRequest
{
    public string? Name { get; set; }
}

public sealed class NicknameSettingEntity : EntityBase
{
    public string? Name { get; set; }
}
