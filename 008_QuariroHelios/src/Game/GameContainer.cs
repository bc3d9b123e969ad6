using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Abstractions.Launcher;
using WebSrv.Entities;
using WebSrv.Entities.Rental;

namespace Quariro.Helios.Game;

/// <summary>The game list, rental list, roles and server addresses of the web API.</summary>
[WebSrvApi]
public class GameContainer
{
    [WebSrvApi("/item/query/net-game", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<NetGame, GameListRequest> QueryNetGames;

    [WebSrvApi("/rental-server/query/search", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<RentalGameEntity, GameListRequest> QueryRentalGames;

    [WebSrvApi("/game-character/query/user-game-characters", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<RoleEntity, QueryRoleListRequestDto> QueryRoles;

    [WebSrvApi("/game-character", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityDelegate<RoleEntity, AddRoleRequestDto> AddRole;

    [WebSrvApi("/item-address/get", Method.Post, EncryptionType.NoEncryption, auth: true, domain: "")]
    public WebApiService.PostEntityListDelegate<ServerConfig.ServerAddress, ItemIDRequest> QueryServerAddresses;
}

public sealed class GameListRequest
{
    public int Offset { get; set; }
    public int Length { get; set; }
    public string? Keyword { get; set; }
}

/// <summary>A role of the role list; ToRaw gives the entity the skin calls take.</summary>
public sealed class RoleDto(RoleEntity raw)
{
    public string? Name => raw.Name;

    public RoleEntity ToRaw() => raw;
}
