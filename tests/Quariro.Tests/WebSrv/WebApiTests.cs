using Quariro.Stubs;
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Abstractions.Container;
using WebSrv.Abstractions.Launcher;
using WebSrv.Abstractions.Request;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace Quariro.Tests.WebSrv;

public class WebApiTests
{
    private const string Sauth = """{"gameid":"x19","login_channel":"netease","sdkuid":"u-42","sessionid":"s-1"}""";

    private static async Task<(StubServer Stub, WebSrvCore Core, AuthenticationService Auth)> StartAsync()
    {
        var stub = await StubServer.StartAsync("--GrpcPort=0", "--HttpPort=0");
        var core = new WebSrvCore(new ServerConfig { WebServerUrl = stub.HttpUrl, CoreServerUrl = stub.HttpUrl });
        return (stub, core, new AuthenticationService(core));
    }

    private static Task<AuthenticationEntity> LoginAsync(AuthenticationService auth, string sauthText)
    {
        auth.SetAuthFactory(() => SauthLoginService.Default.LoginAsync(new LoginOption { Account = sauthText, Method = LoginMethod.Sauth }));
        return auth.LoginAsync();
    }

    [Fact]
    public async Task Sauth_logs_a_game_account_in_and_refreshes_it()
    {
        var (stub, core, auth) = await StartAsync();
        await using var _ = stub;

        var entity = await LoginAsync(auth, Sauth);
        Assert.False(string.IsNullOrEmpty(entity.EntityID));
        Assert.Same(entity, core.AuthEntity.Value);

        // Logging in again with the same sauth is the same user; a refresh replaces the token.
        var refreshed = await auth.RefreshAsync(entity);
        Assert.Equal(entity.EntityID, refreshed.EntityID);
        Assert.NotEqual(entity.Token, refreshed.Token);
        var detail = await core.WebSrv.Create<LauncherContainer>().GetUserDetail();
        Assert.Equal("u-42", detail.Entity!.Name);

        var bad = await Assert.ThrowsAsync<Exception>(() => LoginAsync(new AuthenticationService(core), "not a sauth"));
        Assert.Equal("Error Sauth", bad.Message);
        // A readable sauth without a session is refused by the server.
        var refused = await Assert.ThrowsAsync<WebSrvApiException>(() => LoginAsync(new AuthenticationService(core), "{}"));
        Assert.Equal("login-otp", refused.Resource);
    }

    [Fact]
    public async Task Container_routes_return_the_stand_ins_entities_and_errors()
    {
        var (stub, core, auth) = await StartAsync();
        await using var _ = stub;
        var user = await LoginAsync(auth, Sauth);
        var skins = core.WebSrv.Create<SkinContainer>();

        await skins.SetSkinSettings(new GameSkinSettingsRequest
        {
            Settings = [new GameTextureEntity { GameType = EGameType.SERVICE_GAME, ClientType = EGameClientType.GAME_CLIENT, SkinType = ESkinTextureType.SKIN, SkinID = "10000" }],
        });
        var read = await skins.QuerySkin(new QueryGameSkinRequest(user.EntityID));
        Assert.Equal("10000", Assert.Single(read.Entities!).SkinID);
        // A VIP or priced skin is not owned, so applying it answers unpaid.
        var notOwned = await Assert.ThrowsAsync<WebSrvApiException>(() => skins.SetSkinSettings(new GameSkinSettingsRequest
        {
            Settings = [new GameTextureEntity { SkinID = "20002" }],
        }));
        Assert.Equal(50, notOwned.Response!.Code);

        // Raw requests through ExecuteDefault are signed too; the item queries answer the catalogue.
        var raw = await core.WebSrv.ExecuteDefault(new WebSrvRequest("/item/search-by-type", Method.Post)
            .AddJsonBody(new ItemSearchByTypeRequest { MasterTypeId = 10, VipOnly = "yes", Length = 10 }), true);
        Assert.Contains("\"entity_id\":\"20002\"", raw!.Content);
        var item = await core.WebSrv.Create<ItemQueryContainer>().QueryItemByID("20001");
        Assert.Equal("Red Hoodie", item.Entity!.Name);
        // Its image is served by the stand-in, so a preview loads.
        using var http = new HttpClient();
        Assert.Equal("image/png", (await http.GetAsync(item.Entity.TitleImageURL)).Content.Headers.ContentType!.MediaType);

        var unknown = await Assert.ThrowsAsync<WebSrvApiException>(() => skins.SetSkinSettings(new GameSkinSettingsRequest
        {
            Settings = [new GameTextureEntity { SkinID = "nope" }],
        }));
        Assert.Equal("/user-game-skin-multi", unknown.Resource);
        Assert.Contains("Msg=no such skin", unknown.Message);

        var unpaid = await Assert.ThrowsAsync<WebSrvApiException>(() =>
            core.WebSrv.Create<ItemPurchaseContainer>().BuyItem(new BuyItemRequest { ItemID = "20002" }));
        Assert.Equal("/mc-item-buy", unpaid.Resource);

        // After logout the session is gone and signed routes are refused.
        core.Logout();
        var signedOut = await Assert.ThrowsAsync<WebSrvApiException>(() => skins.QuerySkin(new QueryGameSkinRequest(user.EntityID)));
        Assert.Equal(401, signedOut.Response!.Code);
    }
}
