// Stand-in: the app's account server (register with an e-mailed code, login, relogin by token), in
// memory on the HTTP/1.1 listener. Not the real server; see README "Stand-ins". There is no mail:
// send-code prints the code it issues. Registering needs an invite code equal to --Account:InviteCode.
using System.Collections.Concurrent;
using System.Security.Cryptography;

namespace Quariro.Stubs;

public sealed partial class StubServer
{
    public sealed class AccountState
    {
        public sealed record Account(long Id, string Name, string Password, string Email);

        public readonly ConcurrentDictionary<string, Account> Accounts = new(StringComparer.Ordinal);
        /// <summary>Issued codes by "username|email".</summary>
        public readonly ConcurrentDictionary<string, string> Codes = new(StringComparer.Ordinal);
        /// <summary>Username by sign-in token.</summary>
        public readonly ConcurrentDictionary<string, string> Tokens = new(StringComparer.Ordinal);
        public long NextId;
    }

    private sealed record AccountRequest(string? Username, string? Password, string? Email, string? Code, string? Invite, string? Token);

    static partial void ConfigureAccount(WebApplicationBuilder builder) => builder.Services.AddSingleton<AccountState>();

    static partial void MapAccount(WebApplication app)
    {
        var state = app.Services.GetRequiredService<AccountState>();
        var invite = app.Configuration["Account:InviteCode"];

        app.MapPost("/account/send-code", (AccountRequest req) =>
        {
            if (string.IsNullOrEmpty(invite) || req.Invite != invite)
                return AccountAnswer(1, "邀请码无效");
            if (string.IsNullOrWhiteSpace(req.Username) || string.IsNullOrWhiteSpace(req.Email))
                return AccountAnswer(2, "缺少用户名或邮箱");
            if (state.Accounts.ContainsKey(req.Username))
                return AccountAnswer(3, "用户名已存在");
            var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            state.Codes[$"{req.Username}|{req.Email}"] = code;
            Console.WriteLine($"[account stand-in] verify code for {req.Username} <{req.Email}>: {code}");
            return AccountAnswer(0, "sent");
        });
        app.MapPost("/account/register", (AccountRequest req) =>
        {
            if (string.IsNullOrEmpty(req.Code) || !state.Codes.TryRemove(new($"{req.Username}|{req.Email}", req.Code)))
                return AccountAnswer(4, "验证码错误");
            if (string.IsNullOrEmpty(req.Password))
                return AccountAnswer(5, "缺少密码");
            var account = new AccountState.Account(Interlocked.Increment(ref state.NextId), req.Username!, req.Password, req.Email!);
            return state.Accounts.TryAdd(account.Name, account) ? AccountAnswer(0, "registered") : AccountAnswer(3, "用户名已存在");
        });
        app.MapPost("/account/login", (AccountRequest req) =>
            state.Accounts.TryGetValue(req.Username ?? "", out var account) && account.Password == req.Password
                ? SignIn(state, account)
                : AccountAnswer(6, "用户名或密码错误"));
        app.MapPost("/account/relogin", (AccountRequest req) =>
            req.Token != null && state.Tokens.TryGetValue(req.Token, out var name) && name == req.Username
                               && state.Accounts.TryGetValue(name, out var account)
                ? SignIn(state, account)
                : AccountAnswer(7, "登录已过期"));
    }

    /// <summary>Each sign-in issues a new token; earlier ones of the account stay valid.</summary>
    private static IResult SignIn(AccountState state, AccountState.Account account)
    {
        var token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
        state.Tokens[token] = account.Name;
        return Results.Json(new { code = 0, message = "", data = new { id = account.Id, name = account.Name, token } });
    }

    private static IResult AccountAnswer(int code, string message) => Results.Json(new { code, message });
}
