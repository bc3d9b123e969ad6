using System.Text.Json;
using System.Text.RegularExpressions;
using WebSrv.Entities;

namespace WebSrv.Abstractions;

/// <summary>
/// 登录输入
/// </summary>
public sealed class LoginOption
{
    /// <summary>
    /// 是否缓存sauth
    /// </summary>
    public bool UseCache { get; set; } = true;
    /// <summary>
    /// OTP/验证码回调（异步）
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public Func<LoginOTPEntity, Task<string>> OtpCallback { get; set; }
    /// <summary>
    /// 登录模式
    /// </summary>
    public LoginMode Mode { get; set; }
    /// <summary>
    /// 登录方式
    /// </summary>
    public LoginMethod Method { get; set; }
    /// <summary>
    /// 账号,model为Sauth时，会解析为Sauth账号信息
    /// </summary>
    public string Account { get; set; }
    /// <summary>
    /// 密码
    /// </summary>
    public string Password { get; set; }
    /// <summary>
    /// 短信验证码
    /// </summary>
    public string SmsCode { get; set; }
    /// <summary>
    /// 登录路径的人机验证码
    /// </summary>
    public string VerifyCode { get; set; }
    /// <summary>
    /// 扩展参数集合
    /// </summary>
    public Dictionary<string, object> Ext { get; set; }
    /// <summary>
    /// 其他信息
    /// </summary>
    public string Remark { get; set; }
}

/// <summary>
/// 登录器接口
/// </summary>
public interface ILoginService
{
    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="option"></param>
    /// <returns></returns>
    Task<SAuth> LoginAsync(LoginOption option);

    /// <summary>
    /// 解析已登录的Sauth
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public SAuth ParseSauth(string account)
    {
        // Any failure falls through to null, so callers must test for null instead of catching an
        // exception.
        SAuth sauth = null;
        try
        {
            // A wrapper object keeps the session as a JSON string inside its "sauth_json"
            // property, so it is parsed twice: once for the wrapper, then for the string value.
            if (account.Contains("\"sauth_json\":"))
            {
                var accountJson = JsonSerializer.Deserialize<JsonElement>(account);
                sauth = JsonSerializer.Deserialize<SAuth>(accountJson.GetProperty("sauth_json").GetString());
            }
            else
            {
                sauth = JsonSerializer.Deserialize<SAuth>(account);
            }
        }
        catch (Exception)
        {
            // Fallback for wrapped text that does not parse as strict JSON. The regex takes the
            // shortest run after "sauth_json":" up to the first "}"} sequence.
            if (account.Contains("sauth_json"))
            {
                var match = new Regex("\\\"sauth_json\\\":\\\"(.*?)\\\"}\\\"}").Match(account);
                try
                {
                    // The match stops before the closing quote and brace, so "} is appended to
                    // rebuild the object. An unmatched input gives an empty group, which fails to
                    // parse and is caught below.
                    sauth = JsonSerializer.Deserialize<SAuth>($"{match.Groups[1].Value}\"}}");
                }
                catch
                {
                    sauth = null;
                }
            }
            else
            {
                sauth = null;
            }
        }
        return sauth;
    }
}

/// <summary>
/// Sauth登录器
/// </summary>
public sealed class SauthLoginService: ILoginService
{
    /// <summary>
    /// 默认的sauth登录器
    /// </summary>
    public static readonly SauthLoginService Default = new SauthLoginService();
    /// <summary>
    /// 导入Sauth
    /// </summary>
    /// <param name="option"></param>
    /// <returns></returns>
    public async Task<SAuth> LoginAsync(LoginOption option)
    {
        // ParseSauth is a default interface method, so it can only be reached through the
        // ILoginService cast.
        var sauth = ((ILoginService)this).ParseSauth(option.Account);
        if (sauth == null)
        {
            // A null result means the account text held no readable session, so login fails
            // instead of returning null.
            throw new Exception("Error Sauth");
        }
        else
        {
            return sauth;
        }
    }
}
