namespace WebSrv.Entities;

/// <summary>An official network game (server) of the list.</summary>
public sealed class NetGame : EntityBase
{
    public string? Name { get; set; }
    public int? OnlineCount { get; set; }
    public string? BriefSummary { get; set; }
    public string? MCVersionName { get; set; }
    public EGameVersion MCVersion { get; set; }
    public string? ImageURL { get; set; }
    public string? TitleImageURL { get; set; }
}

/// <summary>A character of a user in one game.</summary>
public sealed class RoleEntity : EntityBase
{
    public string? Name { get; set; }
    public string? UserId { get; set; }
    public string? GameID { get; set; }
    public EGameType GameType { get; set; }
}

public sealed class QueryRoleListRequestDto
{
    public string? GameID { get; set; }
    public EGameType GameType { get; set; }
    public int Offset { get; set; }
    public int Length { get; set; } = 10;
}

public sealed class AddRoleRequestDto
{
    public string? GameID { get; set; }
    public EGameType GameType { get; set; }
    public string? Name { get; set; }
}

/// <summary>One skin or cape setting of a user for a game type and client type.</summary>
public sealed class GameTextureEntity : EntityBase
{
    public EGameType GameType { get; set; }
    public ESkinTextureType SkinType { get; set; }
    public string? SkinID { get; set; }
    public int SkinMode { get; set; }
    public EGameClientType ClientType { get; set; }
}

public sealed class QueryGameSkinRequest
{
    public QueryGameSkinRequest()
    {
    }

    public QueryGameSkinRequest(string? userId)
    {
        UserId = userId;
    }

    public string? UserId { get; set; }
}

public sealed class GameSkinSettingsRequest
{
    public List<GameTextureEntity> Settings { get; set; } = [];
}

/// <summary>A client patch file of the base client or of a game version.</summary>
public sealed class GameClientPatchEntity : EntityBase
{
    public string? Url { get; set; }
    public string? Md5 { get; set; }
    public long Size { get; set; }
}

/// <summary>A granted use of an item (plugin patch) in a game.</summary>
public sealed class ItemAuthorityEntity : EntityBase
{
    public string? ItemID { get; set; }
}
