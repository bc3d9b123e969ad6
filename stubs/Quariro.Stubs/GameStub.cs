// Stand-in, part of the web API stand-in (WebApiStub.cs): the game list, rental list, roles (a
// created role is listed after), server addresses and client download of the game platform, in
// memory. A user's roles of a game are listed whatever game type is asked. Every game's server is --WebApi:GameServer (host:port, default 127.0.0.1:25565); every
// game downloads the same small client archive, served here (a version file naming a main class).
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using WebSrv.Abstractions.Launcher;
using WebSrv.Entities;
using WebSrv.Entities.Rental;

namespace Quariro.Stubs;

public sealed partial class StubServer
{
    private static readonly NetGame[] NetGames =
    [
        new() { EntityID = "10001", Name = "Sky Islands", OnlineCount = 120, BriefSummary = "Stand-in game", MCVersionName = "1.20", MCVersion = EGameVersion.V_1_20 },
        new() { EntityID = "10002", Name = "Bed Wars", OnlineCount = 80, BriefSummary = "Stand-in game", MCVersionName = "1.8", MCVersion = EGameVersion.V_1_8 },
        new() { EntityID = "10003", Name = "Survival", OnlineCount = 5, BriefSummary = "Stand-in game", MCVersionName = "1.12", MCVersion = EGameVersion.V_1_12 },
    ];

    private static readonly RentalGameEntity[] RentalGames =
    [
        new() { EntityID = "r-1", Name = "Friends Survival", PlayerCount = 3, MCVersion = "1.20" },
        new() { EntityID = "r-2", Name = "Creative Plots", PlayerCount = 0, MCVersion = "1.12" },
        new() { EntityID = "r-3", Name = "Survival Hardcore", PlayerCount = 7, MCVersion = "1.16" },
    ];

    private sealed record GameListQuery(int Offset, int Length, string? Keyword);

    private static void MapGames(WebApplication app, WebApiState state)
    {
        var roles = new ConcurrentDictionary<(string UserId, string? GameId), List<RoleEntity>>();
        var server = (app.Configuration["WebApi:GameServer"] ?? "127.0.0.1:25565").Split(':');
        var address = new ServerConfig.ServerAddress { IP = server[0], Port = int.Parse(server[1]), Status = 1 };
        var client = ClientArchive();

        MapSigned(app, state, "/item/query/net-game", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<GameListQuery>(body, Json)!;
            return OkList(NetGames.Skip(req.Offset).Take(req.Length).ToList());
        });
        MapSigned(app, state, "/rental-server/query/search", (_, body) =>
        {
            var req = JsonSerializer.Deserialize<GameListQuery>(body, Json)!;
            return OkList(RentalGames.Where(g => string.IsNullOrEmpty(req.Keyword) || g.Name!.Contains(req.Keyword, StringComparison.OrdinalIgnoreCase))
                .Skip(req.Offset).Take(req.Length).ToList());
        });
        MapSigned(app, state, "/game-character/query/user-game-characters", (userId, body) =>
        {
            var req = JsonSerializer.Deserialize<QueryRoleListRequestDto>(body, Json)!;
            var list = roles.GetOrAdd((userId, req.GameID), _ => []);
            lock (list) return OkList(list.Skip(req.Offset).Take(req.Length).ToList());
        });
        MapSigned(app, state, "/game-character", (userId, body) =>
        {
            var req = JsonSerializer.Deserialize<AddRoleRequestDto>(body, Json)!;
            if (string.IsNullOrWhiteSpace(req.Name))
                return Error(60, "角色名不能为空");
            var list = roles.GetOrAdd((userId, req.GameID), _ => []);
            lock (list)
            {
                if (list.Any(r => r.Name == req.Name))
                    return Error(61, "角色名已存在");
                var role = new RoleEntity { EntityID = Interlocked.Increment(ref state.NextId).ToString(), Name = req.Name, UserId = userId, GameID = req.GameID, GameType = req.GameType };
                list.Add(role);
                return Ok(role);
            }
        });
        MapSigned(app, state, "/item-address/get", (_, body) =>
        {
            var id = JsonSerializer.Deserialize<ItemIDRequest>(body, Json)!.ItemID;
            return NetGames.Any(g => g.EntityID == id) ? OkList(new List<ServerConfig.ServerAddress> { address }) : Error(62, "no such game: " + id);
        });

        app.MapGet("/files/client.zip", () => Results.Bytes(client, "application/zip"));
        app.MapGet("/files/item.png", () => Results.Bytes(ItemImage, "image/png"));
        // The archive's and image's URLs need the HTTP listener's address, known once the server has started.
        app.Lifetime.ApplicationStarted.Register(() =>
        {
            var httpUrl = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.ElementAt(1);
            foreach (var (item, _, _, _) in state.Items)
                item.TitleImageURL = httpUrl + "/files/item.png";
            foreach (var game in NetGames)
            {
                state.Downloads[game.EntityID!] = new ItemDownloadEntity
                {
                    EntityID = game.EntityID, ItemID = game.EntityID, MasterType = EItemMasterType.GAME_CLIENT,
                    SubEntities = [new() { GameVerison = game.MCVersion, ResUrl = httpUrl + "/files/client.zip", ResMd5 = Convert.ToHexStringLower(MD5.HashData(client)), ResSize = client.Length }],
                };
            }
        });
    }

    /// <summary>The one image of every seed item: an 8x8 PNG checkerboard.</summary>
    private static readonly byte[] ItemImage = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAIAAABLbSncAAAAHklEQVR42mM4YWMDRGDiBDKbAacEphCEjVuCDnYAAEKZUAFUuoWMAAAAAElFTkSuQmCC");

    private static byte[] ClientArchive()
    {
        using var buffer = new MemoryStream();
        using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create))
        {
            using var writer = new StreamWriter(zip.CreateEntry(".minecraft/versions/stand-in/stand-in.json").Open(), Encoding.UTF8);
            writer.Write("""{"id":"stand-in","mainClass":"stand.in.client.Main"}""");
        }
        return buffer.ToArray();
    }
}
