using WebSrv.Abstractions;
using WebSrv.Abstractions.Container;
using WebSrv.Entities;
using WebSrv.Entities.Rental;

namespace Quariro.Helios.Game;

/// <summary>
/// The web API of one signed-in game account: the containers WebApiService fills, and the game
/// list, rental list, roles and server addresses. For a launch: the game's server addresses
/// (GetServerAddressesAsync) and its download entities (ItemDownloadAPI.GetDownloadInfo with
/// the game id).
/// </summary>
public sealed class GameAPI
{
    private const int PageSize = 100;
    private readonly GameContainer _game;

    public GameAPI(WebApiService service)
    {
        ApiService = service;
        _game = service.Create<GameContainer>();
        SkinAPI = service.Create<SkinContainer>();
        ItemPurchaseAPI = service.Create<ItemPurchaseContainer>();
        ItemQueryAPI = service.Create<ItemQueryContainer>();
        ItemChannelAPI = service.Create<ItemChannelContainer>();
        ItemDownloadAPI = service.Create<ItemDownloadContainer>();
        LauncherAPI = service.Create<LauncherContainer>();
    }

    public WebApiService ApiService { get; }
    public SkinContainer SkinAPI { get; }
    public ItemPurchaseContainer ItemPurchaseAPI { get; }
    public ItemQueryContainer ItemQueryAPI { get; }
    public ItemChannelContainer ItemChannelAPI { get; }
    public ItemDownloadContainer ItemDownloadAPI { get; }
    public LauncherContainer LauncherAPI { get; }

    /// <summary>Every official game, read page by page.</summary>
    public async Task<List<NetGame>> GetNetGameListAsync()
    {
        var games = new List<NetGame>();
        while (true)
        {
            var page = (await _game.QueryNetGames(new GameListRequest { Offset = games.Count, Length = PageSize })).Entities ?? [];
            games.AddRange(page);
            if (page.Count < PageSize) return games;
        }
    }

    public async Task<List<RentalGameEntity>> GetRentalGameListAsync(int offset, string keyword, int count)
        => (await _game.QueryRentalGames(new GameListRequest { Offset = offset, Length = count, Keyword = keyword })).Entities ?? [];

    public async Task<EntityListResponse<RoleDto>> QueryCharacterListAsync(QueryRoleListRequestDto request)
    {
        var response = await _game.QueryRoles(request);
        return new EntityListResponse<RoleDto>
        {
            Code = response.Code,
            Message = response.Message,
            Entities = response.Entities?.Select(role => new RoleDto(role)).ToList(),
        };
    }

    public Task<EntityResponse<RoleEntity>> AddCharacterAsync(AddRoleRequestDto request) => _game.AddRole(request);

    public async Task<List<(string addr, ushort port)>> GetServerAddressesAsync(string gameId)
        => ((await _game.QueryServerAddresses(new ItemIDRequest(gameId))).Entities ?? [])
            .Select(a => (a.IP, (ushort)a.Port)).ToList();
}
