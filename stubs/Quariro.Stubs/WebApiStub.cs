// Stand-in: the game platform's web API and its login routes, in memory on the HTTP/1.1 listener.
// Not the real platform; see README "Stand-ins". Signing and encryption follow WebSrvCrypto (the
// platform's own algorithms are not known). Purchases and buys answer unpaid, and so does applying a
// priced or VIP skin.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using WebSrv.Abstractions;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace Quariro.Stubs;

public sealed partial class StubServer
{
    /// <summary>In-memory state of the web API stand-in: sessions, skins set, seed catalogue.</summary>
    public sealed class WebApiState
    {
        public readonly ConcurrentDictionary<int, (string OtpToken, string SdkUid)> Logins = new();
        public readonly ConcurrentDictionary<string, string> UserIdsBySdkUid = new();
        /// <summary>Session token by user id.</summary>
        public readonly ConcurrentDictionary<string, string> Sessions = new();
        public readonly ConcurrentDictionary<string, List<GameTextureEntity>> Skins = new();
        public readonly ConcurrentDictionary<string, UserCurrencyEntity> Currencies = new();
        public int NextId = 1000;

        /// <summary>Seed catalogue: item, VIP only, in an activity, shop item type.</summary>
        public readonly List<(ItemEntity Item, bool Vip, bool Activity, string ShopType)> Items =
        [
            (new ItemEntity { EntityID = "10000", Name = "Default", MasterTypeID = 10, PublishTime = 1 }, false, false, "skins"),
            (new ItemEntity { EntityID = "20001", Name = "Red Hoodie", MasterTypeID = 10, Points = 120, PublishTime = 3, DeveloperName = "Studio A" }, false, false, "skins"),
            (new ItemEntity { EntityID = "20002", Name = "Knight", MasterTypeID = 10, Diamonds = 30, PublishTime = 2 }, true, false, "skins"),
            (new ItemEntity { EntityID = "20003", Name = "Lantern", MasterTypeID = 10, PublishTime = 4 }, false, true, "skins"),
            (new ItemEntity { EntityID = "30001", Name = "Minimap", MasterTypeID = 2, PublishTime = 5 }, false, false, "mods"),
        ];

        public readonly List<ShopItemTypeEntity> ShopTypes =
        [
            new() { EntityID = "skins", Name = "皮肤", Sort = "1" },
            new() { EntityID = "mods", Name = "Mods", Sort = "2" },
        ];

        /// <summary>Download info by item id; URLs are relative to the stand-in's own address.</summary>
        public readonly ConcurrentDictionary<string, ItemDownloadEntity> Downloads = new();
    }

    private static readonly JsonSerializerOptions Json = WebApiService.SerializerOptions;

    static partial void ConfigureWebApi(WebApplicationBuilder builder) => builder.Services.AddSingleton<WebApiState>();

    static partial void MapWebApi(WebApplication app)
    {
        var state = app.Services.GetRequiredService<WebApiState>();

        // Login: login-otp (plain) gives an aid and OtpToken; the next two are login-encrypted.
        app.MapPost("/login-otp", async (HttpRequest http) =>
        {
            var req = await ReadAsync<LoginOTPRequest>(http);
            SAuth? sauth = null;
            try { sauth = JsonSerializer.Deserialize<SAuth>(req?.SauthJson ?? ""); } catch (JsonException) { }
            if (string.IsNullOrEmpty(sauth?.SdkUid) || string.IsNullOrEmpty(sauth.SessionId))
                return Error(10, "invalid sauth session");
            var aid = Interlocked.Increment(ref state.NextId);
            var otp = new LoginOTPEntity { Aid = aid, OtpToken = NewSecret() };
            state.Logins[aid] = (otp.OtpToken, sauth.SdkUid);
            return Ok(otp);
        });
        app.MapPost("/authentication-otp", async (HttpRequest http) =>
        {
            var (login, req) = await ReadLoginAsync<AuthenticationOTPRequest>(state, http);
            if (req == null || req.OtpToken != login.OtpToken)
                return Error(11, "unknown login");
            var sdkUid = JsonSerializer.Deserialize<SAuth>(req.SauthJson ?? "{}")?.SdkUid;
            if (sdkUid != login.SdkUid)
                return Error(12, "sauth differs from login-otp");
            var userId = state.UserIdsBySdkUid.GetOrAdd(sdkUid!, _ => Interlocked.Increment(ref state.NextId).ToString());
            return LoginAnswer(login.OtpToken, userId, state.Sessions[userId] = NewSecret(), sdkUid);
        });
        app.MapPost("/authentication/update", async (HttpRequest http) =>
        {
            var (login, req) = await ReadLoginAsync<AuthenticationUpdateRequest>(state, http);
            if (req?.EntityID == null || !state.Sessions.TryGetValue(req.EntityID, out var token) || token != req.Token)
                return Error(13, "session expired");
            return LoginAnswer(login.OtpToken, req.EntityID, state.Sessions[req.EntityID] = NewSecret(), login.SdkUid);
        });

        // Routes signed with the session (user-id, user-token headers).
        MapSigned(app, state, "/user-detail", (userId, _) =>
            Ok(new UserDetailEntity { EntityID = userId, Name = state.UserIdsBySdkUid.FirstOrDefault(p => p.Value == userId).Key }));
        app.MapGet("/user-currency/query", (HttpRequest http) => Signed(state, http, "", userId =>
            Ok(state.Currencies.GetOrAdd(userId, id => new UserCurrencyEntity { EntityID = id }))));

        MapSigned(app, state, "/user-game-skin/query/search-by-type", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<QueryGameSkinRequest>(body, Json)!;
            return OkList(state.Skins.GetValueOrDefault(req.UserId ?? "") ?? []);
        });
        MapSigned(app, state, "/user-game-skin-multi", (userId, body) =>
        {
            var req = JsonSerializer.Deserialize<GameSkinSettingsRequest>(body, Json)!;
            var unknown = req.Settings.FirstOrDefault(s => s.SkinID != null && state.Items.All(i => i.Item.EntityID != s.SkinID));
            if (unknown != null)
                return Error(20, "no such skin: " + unknown.SkinID);
            // Nothing can be bought here, so nobody owns a priced or VIP skin.
            if (req.Settings.Any(s => state.Items.Any(i => i.Item.EntityID == s.SkinID && (i.Vip || i.Item.Points > 0 || i.Item.Diamonds > 0 || i.Item.Price > 0))))
                return Error(50, "unpaid: the skin is not owned");
            var list = state.Skins.GetOrAdd(userId, _ => []);
            lock (list)
            {
                foreach (var setting in req.Settings)
                {
                    var saved = list.FirstOrDefault(s => (setting.EntityID != null && s.EntityID == setting.EntityID)
                        || (s.GameType == setting.GameType && s.ClientType == setting.ClientType && s.SkinType == setting.SkinType));
                    if (saved == null)
                        list.Add(saved = new GameTextureEntity { EntityID = Interlocked.Increment(ref state.NextId).ToString() });
                    saved.GameType = setting.GameType;
                    saved.ClientType = setting.ClientType;
                    saved.SkinType = setting.SkinType;
                    saved.SkinID = setting.SkinID;
                    saved.SkinMode = setting.SkinMode;
                }

                return OkList(list.ToList());
            }
        });

        // Items: search by type answers entity.list, the queries answer entities.
        MapSigned(app, state, "/item/search-by-type", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<ItemSearchByTypeRequest>(body, Json)!;
            var list = state.Items.Where(i => i.Item.MasterTypeID == req.MasterTypeId
                    && (req.VipOnly == null || i.Vip == (req.VipOnly == "yes"))
                    && (req.ActivityOnly == 0 || i.Activity))
                .Select(i => i.Item).Skip(req.Offset).Take(req.Length).ToList();
            return Results.Text(JsonSerializer.Serialize(new { code = 0, message = "", entity = new { list } }, Json), "application/json");
        });
        MapSigned(app, state, "/item/query/available", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<ItemAvailableQueryRequest>(body, Json)!;
            return OkList(state.Items.Select(i => i.Item)
                .Where(i => req.MasterType == null || i.MasterTypeID.ToString() == req.MasterType)
                .Skip(req.Offset).Take(req.Length).ToList());
        });
        MapSigned(app, state, "/item/query/search-by-ids", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<SearchItemListWithItemChannelRequest>(body, Json)!;
            return OkList(state.Items.Select(i => i.Item).Where(i => req.ItemIDList.Contains(i.EntityID!)).ToList());
        });
        MapSigned(app, state, "/item/query/search-by-id", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<ItemIDRequest>(body, Json)!;
            var item = state.Items.Select(i => i.Item).FirstOrDefault(i => i.EntityID == req.ItemID);
            return item == null ? Error(30, "no such item: " + req.ItemID) : Ok(item);
        });
        MapSigned(app, state, "/item-channel/query/search-by-item-ids", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<SearchChannelByItemIDListRequest>(body, Json)!;
            return OkList(state.Items.Select(i => i.Item).Where(i => req.ItemIDList.Contains(i.EntityID!))
                .Select(i => new ItemChannelEntity { EntityID = $"{req.ChannelID}-{i.EntityID}", ItemID = i.EntityID, ChannelID = req.ChannelID, TitleImageUrl = i.TitleImageURL })
                .ToList());
        });

        // Shop: the types, and the items of a type (Info names the item sold).
        MapSigned(app, state, "/shop-item-type/query/search-by-gc-item", (_, _) => OkList(state.ShopTypes));
        MapSigned(app, state, "/shop-item/query/search-by-gc-item-type", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<SearchShopItemByItemTypeRequest>(body, Json)!;
            return OkList(state.Items.Where(i => i.ShopType == req.ItemType).Skip(req.Offset).Take(req.Length)
                .Select(i => new ShopItemEntity
                {
                    EntityID = $"{req.GCItemID}-{i.Item.EntityID}", Name = i.Item.Name, ImageURL = i.Item.TitleImageURL,
                    Info = JsonSerializer.Serialize(new { item_id = i.Item.EntityID }),
                }).ToList());
        });

        // Details of a shop item (its id as the item list gives it): the item's maker and prices.
        MapSigned(app, state, "/mc-item-details/get-info", (_, body) =>
        {
            var id = JsonSerializer.Deserialize<ItemIDRequest>(body, Json)!.ItemID ?? "";
            var item = state.Items.Select(i => i.Item).FirstOrDefault(i => id.EndsWith("-" + i.EntityID, StringComparison.Ordinal));
            return item == null ? Error(30, "no such shop item: " + id)
                : Ok(new ShopItemInfoEntity { EntityID = id, Name = item.Name, Info = $"{item.DeveloperName ?? "-"} · {item.Diamonds} diamonds · {item.Points} points" });
        });

        // Download info of the items seeded into WebApiState.Downloads.
        MapSigned(app, state, "/user-item-download-v2", (_, body) =>
        {
            var id = JsonSerializer.Deserialize<ItemIDRequest>(body, Json)!.ItemID ?? "";
            return state.Downloads.TryGetValue(id, out var download) ? Ok(download) : Error(40, "no download for item " + id);
        });
        MapSigned(app, state, "/user-item-download-v2/get-list", (_, body) =>
        {
            var ids = JsonSerializer.Deserialize<ItemIDListRequest>(body, Json)!.ItemIDList;
            return OkList(ids.Where(state.Downloads.ContainsKey).Select(id => state.Downloads[id]).ToList());
        });

        // Purchases: the stand-in takes no payment, so every purchase or buy answers unpaid.
        foreach (var route in new[] { "/user-item-purchase", "/item/user-is-purchase-item", "/mc-item-buy", "/buy-item-result" })
            MapSigned(app, state, route, (_, _) => Error(50, "unpaid: the stand-in takes no payment"));

        // Games, rentals, roles, server addresses and client downloads (GameStub.cs).
        MapGames(app, state);
    }

    private static void MapSigned(WebApplication app, WebApiState state, string route, Func<string, string, IResult> handle)
        => app.MapPost(route, async (HttpRequest http) =>
        {
            var body = await new StreamReader(http.Body).ReadToEndAsync();
            return Signed(state, http, body, userId => handle(userId, body));
        });

    private static IResult Signed(WebApiState state, HttpRequest http, string body, Func<string, IResult> handle)
    {
        var userId = http.Headers["user-id"].ToString();
        if (!state.Sessions.TryGetValue(userId, out var token)
            || WebSrvCrypto.Sign(token, http.Path, body) != http.Headers["user-token"].ToString())
            return Error(401, "not signed in");
        try
        {
            return handle(userId);
        }
        catch (JsonException e)
        {
            return Error(400, "bad request: " + e.Message);
        }
    }

    private static async Task<T?> ReadAsync<T>(HttpRequest http)
    {
        try { return await JsonSerializer.DeserializeAsync<T>(http.Body, Json); }
        catch (JsonException) { return default; }
    }

    private static async Task<((string OtpToken, string SdkUid) Login, T? Request)> ReadLoginAsync<T>(WebApiState state, HttpRequest http)
    {
        using var buffer = new MemoryStream();
        await http.Body.CopyToAsync(buffer);
        var cipher = buffer.ToArray();
        if (cipher.Length < 4 || !state.Logins.TryGetValue(WebSrvCrypto.ReadLoginAid(cipher), out var login))
            return (default, default);
        try { return (login, JsonSerializer.Deserialize<T>(WebSrvCrypto.DecryptLogin(login.OtpToken, cipher), Json)); }
        catch (Exception e) when (e is JsonException or CryptographicException) { return (login, default); }
    }

    private static IResult LoginAnswer(string otpToken, string userId, string token, string? account)
    {
        var json = JsonSerializer.Serialize(new EntityResponse<AuthenticationEntity>
        {
            Entity = new AuthenticationEntity { EntityID = userId, Token = token, Account = account },
        }, Json);
        return Results.Bytes(WebSrvCrypto.Encrypt(otpToken, json), "application/octet-stream");
    }

    private static string NewSecret() => Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));

    private static IResult Ok<T>(T entity) => Results.Json(new EntityResponse<T> { Entity = entity }, Json);

    private static IResult OkList<T>(List<T> entities) => Results.Json(new EntityListResponse<T> { Entities = entities }, Json);

    private static IResult Error(int code, string message) => Results.Json(new ResponseBase { Code = code, Message = message }, Json);
}
