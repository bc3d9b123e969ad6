/*
 * Maps a navigation key to its page type through a fixed table created with each instance; an
 * unknown key raises ArgumentException rather than returning null.
 */
using Quariro.NEL.Contracts;
using Quariro.NEL.Views.Accounts;
using Quariro.NEL.Views.Home;
using Quariro.NEL.Views.Irc;
using Quariro.NEL.Views.Launch;
using Quariro.NEL.Views.Log;
using Quariro.NEL.Views.Proxy;
using Quariro.NEL.Views.Servers;
using Quariro.NEL.Views.Settings;
using Quariro.NEL.Views.Shop;
using Quariro.NEL.Views.Wallet;

namespace Quariro.NEL.Services;

public class PageService : IPageService
{
    /// <summary>
    /// Keys use the default ordinal, case-sensitive comparer, so "home" does not match HomePage.
    /// </summary>
    private readonly Dictionary<string, Type> _pages = new()
    {
        { "Home", typeof(HomePage) },
        { "Accounts", typeof(AccountsPage) },
        { "Servers", typeof(ServersPage) },
        { "Launch", typeof(LaunchPage) },
        { "Proxy", typeof(ProxyPage) },
        { "Irc", typeof(IrcPage) },
        { "Wallet", typeof(WalletPage) },
        { "Shop", typeof(ShopPage) },
        { "Log", typeof(LogPage) },
        { "Settings", typeof(SettingsPage) },
    };

    public Type GetPageType(string key)
    {
        // A null key makes TryGetValue throw ArgumentNullException before this message is built.
        if (!_pages.TryGetValue(key, out var pageType))
            throw new ArgumentException($"Page not found: {key}");
        return pageType;
    }
}
