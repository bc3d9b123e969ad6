using Quariro.Helios.Client;
using WebSrv.Entities;

namespace Quariro.Tests.Helios;

[Collection("Helios")]
public class ThridManagerTests
{
    private static GameAccount Account(string id, string sdkUid) => new()
    {
        EntityID = id,
        Username = sdkUid,
        SauthJson = $$"""{"gameid":"x19","sdkuid":"{{sdkUid}}","sessionid":"s-{{sdkUid}}"}""",
    };

    [Fact]
    public async Task Default_game_account_signs_in_and_lists_games_and_roles()
    {
        await using var stub = await HeliosCollection.StartAsync();
        await HeliosCollection.RegisterAsync(stub, "carol", "pw");
        Assert.NotNull(await QuariroClient.Auth.LoginAsync("carol", "pw"));

        var cache = ThridManager.GetGameAuthCache();
        cache.AddOrUpdateGameAccount(Account("a1", "sdk-1"));
        cache.AddOrUpdateGameAccount(Account("a2", "sdk-2"));
        // No default yet: no instance, and the first saved account is offered as the default.
        Assert.Null(await ThridManager.GetDefaultInstanceAsync());
        Assert.NotNull(await ThridManager.GetDefaultAccountAsync());

        await ThridManager.SetDefaultAccountAsync(ThridManager.GetGameAccounts().Single(a => a.EntityID == "a2"));
        var manager = await ThridManager.GetDefaultInstanceAsync();
        Assert.Equal("a2", manager!.GameAccount.EntityID);
        Assert.Equal("sdk-2", manager.Core.AuthEntity.Value.Account);
        Assert.Same(manager, await ThridManager.GetDefaultInstanceAsync());

        var games = await manager.GameAPI.GetNetGameListAsync();
        Assert.NotEmpty(games);
        Assert.Equal(2, (await manager.GameAPI.GetRentalGameListAsync(0, "survival", 10)).Count);

        var query = new QueryRoleListRequestDto { GameID = games[0].EntityID, GameType = EGameType.MOBILE_GAME };
        Assert.Empty((await manager.GameAPI.QueryCharacterListAsync(query)).Entities!);
        await manager.GameAPI.AddCharacterAsync(new AddRoleRequestDto { GameID = games[0].EntityID, GameType = EGameType.MOBILE_GAME, Name = "Steve" });
        var role = Assert.Single((await manager.GameAPI.QueryCharacterListAsync(query)).Entities!);
        Assert.Equal("Steve", role.ToRaw().Name);
        // The skin page asks for the same role under another game type.
        Assert.Single((await manager.GameAPI.QueryCharacterListAsync(new QueryRoleListRequestDto { GameID = games[0].EntityID, GameType = EGameType.SERVICE_GAME })).Entities!);

        // What a launch of the role needs: the game's server addresses and its client download.
        Assert.NotEmpty(await manager.GameAPI.GetServerAddressesAsync(games[0].EntityID!));
        var download = await manager.GameAPI.ItemDownloadAPI.GetDownloadInfo(new ItemIDRequest(games[0].EntityID));
        Assert.Equal(games[0].MCVersion, Assert.Single(download.Entity!.SubEntities).GameVerison);

        // Adding a saved account again ends its first session on the server; its instance is the new one.
        await ThridManager.SetDefaultAccountAsync(await ThridManager.AddAccountAsync(Account("", "sdk-3").SauthJson!));
        var first = await ThridManager.GetDefaultInstanceAsync();
        await ThridManager.AddAccountAsync(first!.GameAccount.SauthJson!);
        var second = await ThridManager.GetDefaultInstanceAsync();
        Assert.NotSame(first, second);
        Assert.NotEmpty(await second!.GameAPI.GetNetGameListAsync());
    }
}
