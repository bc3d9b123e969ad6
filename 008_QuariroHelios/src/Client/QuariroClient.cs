using System.Net.Http.Json;
using System.Text.Json;
using Quariro.Ankh.Client;
using Quariro.Ankh.Response;

namespace Quariro.Helios.Client;

/// <summary>The app's account: signed in when Auth holds a user.</summary>
public static class QuariroClient
{
    public static AuthClient Auth { get; } = new();

    public static bool IsLogin() => Auth.User != null;
}

/// <summary>
/// Talks JSON over HTTP to the account server (HeliosSettings.AccountServerUrl). Login and relogin
/// answer null when the server refuses; register and send-code throw with the server's message.
/// A successful sign-in saves the username and token in AuthManager.AnkhCache.
/// </summary>
public sealed class AuthClient
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    public AnkhUser? User { get; private set; }

    public async Task<LoginResponse?> LoginAsync(string username, string password)
        => SignedIn(username, await PostAsync<LoginResponse>("login", new { username, password }));

    /// <summary>Signs in again with the token the last sign-in saved; null without one.</summary>
    public async Task<LoginResponse?> ReloginAccountAsync(string username)
    {
        var token = AuthManager.AnkhCache.Token;
        if (string.IsNullOrEmpty(token)) return null;
        return SignedIn(username, await PostAsync<LoginResponse>("relogin", new { username, token }));
    }

    /// <summary>Signs out: no user, and no saved token for a relogin.</summary>
    public void Logout()
    {
        User = null;
        AuthManager.AnkhCache.Token = null;
    }

    public async Task RegisterAsync(string username, string password, string email, string code)
        => Check(await PostAsync<object>("register", new { username, password, email, code }));

    /// <summary>The server mails (the stand-in prints) a code that RegisterAsync then needs.</summary>
    public async Task SendRegisterVerifyCodeAsync(string username, string email, string invite)
        => Check(await PostAsync<object>("send-code", new { username, email, invite }));

    private LoginResponse? SignedIn(string username, AnkhResponse<LoginResponse> response)
    {
        if (response.Code != 0 || response.Data == null)
        {
            User = null;
            return null;
        }

        var cache = AuthManager.AnkhCache;
        cache.LastUsername = username;
        cache.Token = response.Data.Token;
        User = new AnkhUser(response.Data.Id, response.Data.Name);
        return response.Data;
    }

    private static void Check<T>(AnkhResponse<T> response)
    {
        if (response.Code != 0)
            throw new InvalidOperationException(response.Message ?? $"Code={response.Code}");
    }

    private static async Task<AnkhResponse<T>> PostAsync<T>(string route, object body)
    {
        var baseUrl = HeliosSettings.Require(HeliosSettings.Current.AccountServerUrl, nameof(HeliosSettings.AccountServerUrl));
        using var reply = await Http.PostAsJsonAsync($"{baseUrl.TrimEnd('/')}/account/{route}", body, Json);
        reply.EnsureSuccessStatusCode();
        return await reply.Content.ReadFromJsonAsync<AnkhResponse<T>>(Json)
               ?? throw new InvalidOperationException($"Api {route} 异常: empty answer");
    }
}
