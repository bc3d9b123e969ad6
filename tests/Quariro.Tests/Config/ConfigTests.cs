using System.Collections.Concurrent;
using Quariro.Common.Config;
using WebSrv.Abstractions.Config;
using WebSrv.Entities;

namespace Quariro.Tests.Config;

public class ConfigTests
{
    [Fact]
    public void GameAuthCache_keeps_saved_remark_removes_by_id_or_name_and_stars()
    {
        var userId = Guid.NewGuid().ToString("N");
        var cache = GameAuthCache.For(userId);
        cache.AddOrUpdateGameAccount(new GameAccount { EntityID = "1", Username = "a", Remark = "mine", Nick = "A" });
        cache.AddOrUpdateGameAccount(new GameAccount { EntityID = "1", Username = "a2", Remark = " ", Nick = "" });
        cache.AddOrUpdateGameAccount(new GameAccount { EntityID = "2", Username = "b", Is4399 = true });
        cache.AddOrUpdateGameAccount(new GameAccount { EntityID = "3", Username = "b" });
        cache.DefaultAccountEntityID = "1";

        var updated = cache.GetGameAccountByID("1")!;
        Assert.Equal(("a2", "mine", "A"), (updated.Username, updated.Remark, updated.Nick));

        // Same username with the other 4399 flag is another account.
        cache.RemoveGameAccount(new GameAccount { EntityID = "x", Username = "b", Is4399 = true });
        Assert.Null(cache.GetGameAccount("b", true));
        Assert.NotNull(cache.GetGameAccount("b"));
        cache.RemoveGameAccountById("3");

        cache.StarOrUnStarGame("g1");
        cache.StarOrUnStarGame("g2");
        cache.StarOrUnStarGame("g2");
        Assert.True(cache.IsStarGame("g1"));
        Assert.False(cache.IsStarGame("g2"));

        // A fresh manager reads the same values back from the file.
        var reread = new ConfigManager(userId, nameof(GameAuthCache));
        Assert.Equal(["1"], reread.Get<ConcurrentDictionary<string, GameAccount>>("Accounts")!.Keys);
        Assert.Equal("mine", reread.Get<ConcurrentDictionary<string, GameAccount>>("Accounts")!["1"].Remark);
        Assert.Equal("1", reread.Get<string>("DefaultAccountEntityID"));
        Assert.Equal(["g1"], reread.Get<ConcurrentDictionary<string, string>>("StarGames")!.Keys);
    }

    [Fact]
    public void TrySetIfAbsent_keeps_an_existing_key_and_shares_the_sections_store()
    {
        var userId = Guid.NewGuid().ToString("N");
        var manager = ConfigManager.ForName(userId, "LaunchCache-g");
        Assert.True(manager.TrySetIfAbsent("Target", "first"));
        Assert.False(manager.TrySetIfAbsent("Target", "second"));
        Assert.Equal("first", manager.Get<string>("Target"));
        Assert.False(new ConfigManager(userId, "LaunchCache-g").TrySetIfAbsent("Target", "third"));

        var section = new Section(userId);
        section.Name = "n";
        section.Size = 3;
        Assert.Equal("n", ConfigManager.ForName(userId, "LaunchCache-g").Get<string>("Name"));
        Assert.True(manager.TryGet<int>("Size", out var size) && size == 3);
        Assert.Equal(7, new Section(Guid.NewGuid().ToString("N")).Size);
    }

    private sealed class Section(string userId) : ConfigSection(userId, "LaunchCache-g")
    {
        public string? Name { get => Prop(); set => Prop(value); }
        public int Size { get => Prop(() => Size, 7); set => Prop(value, () => Size); }
    }
}
