using System.Collections.Concurrent;
using Quariro.Helios.Game;
using WebSrv.Abstractions;
using WebSrv.Abstractions.Config;
using WebSrv.Entities;

namespace Quariro.Helios.Client;

/// <summary>
/// The game accounts of the signed-in user (their GameAuthCache) and, per account, a session on
/// the game platform's web API: signed in through IAuthenticationService with the account's saved
/// sauth, once per process, and exposing GameAPI.
/// </summary>
public sealed class ThridManager
{
    private static readonly ConcurrentDictionary<string, Lazy<Task<ThridManager>>> Instances = new(StringComparer.Ordinal);

    private ThridManager(GameAccount account, IWebSrvCore core)
    {
        GameAccount = account;
        Core = core;
        GameAPI = new GameAPI(core.WebSrv);
    }

    public GameAccount GameAccount { get; }
    public IWebSrvCore Core { get; }
    public GameAPI GameAPI { get; }

    /// <summary>The signed-in user's cache; throws before sign-in.</summary>
    public static GameAuthCache GetGameAuthCache()
        => GameAuthCache.For(QuariroClient.Auth.User?.Id.ToString() ?? throw new InvalidOperationException("未登录"));

    public static List<GameAccount> GetGameAccounts() => GetGameAuthCache().ListAccounts();

    /// <summary>The default account, or the first saved one when the default is unset or gone.</summary>
    public static Task<GameAccount?> GetDefaultAccountAsync()
    {
        var cache = GetGameAuthCache();
        return Task.FromResult(cache.GetGameAccountByID(cache.DefaultAccountEntityID ?? "") ?? cache.ListAccounts().FirstOrDefault());
    }

    public static Task SetDefaultAccountAsync(GameAccount account)
    {
        GetGameAuthCache().DefaultAccountEntityID = account.EntityID;
        return Task.CompletedTask;
    }

    /// <summary>The signed-in manager of the default account; null when no default account is set.</summary>
    public static async Task<ThridManager?> GetDefaultInstanceAsync()
    {
        var cache = GetGameAuthCache();
        var account = cache.GetGameAccountByID(cache.DefaultAccountEntityID ?? "");
        if (account == null) return null;

        var key = Key(account);
        var instance = Instances.GetOrAdd(key, _ => new Lazy<Task<ThridManager>>(() => LoginAsync(account)));
        try
        {
            return await instance.Value;
        }
        catch
        {
            // A failed sign-in is not kept, so the next call tries again.
            Instances.TryRemove(new(key, instance));
            throw;
        }
    }

    private static string Key(GameAccount account) => $"{QuariroClient.Auth.User!.Id}/{account.EntityID}/{account.SauthJson}";

    /// <summary>
    /// Signs a sauth in and saves it as a game account of the signed-in user. The new session
    /// becomes the account's instance: the server ends the one an earlier sign-in of it holds.
    /// </summary>
    public static async Task<GameAccount> AddAccountAsync(string sauth)
    {
        var (core, entity) = await SignInAsync(sauth);
        var account = new GameAccount { EntityID = entity.EntityID ?? "", Username = entity.Account, SauthJson = sauth };
        GetGameAuthCache().AddOrUpdateGameAccount(account);
        Instances[Key(account)] = new Lazy<Task<ThridManager>>(Task.FromResult(new ThridManager(account, core)));
        return account;
    }

    private static async Task<ThridManager> LoginAsync(GameAccount account)
        => new(account, (await SignInAsync(account.SauthJson ?? string.Empty)).Core);

    /// <summary>Signs a sauth text in on the web API (settings.json's ServerConfig).</summary>
    private static async Task<(IWebSrvCore Core, AuthenticationEntity Entity)> SignInAsync(string sauth)
    {
        var core = new WebSrvCore(HeliosSettings.Current.ServerConfig);
        IAuthenticationService auth = new AuthenticationService(core);
        auth.SetAuthFactory(() => SauthLoginService.Default.LoginAsync(new LoginOption
        {
            Account = sauth,
            Method = LoginMethod.Sauth,
        }));
        return (core, await auth.LoginAsync());
    }
}
