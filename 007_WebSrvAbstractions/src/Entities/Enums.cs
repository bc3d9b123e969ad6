namespace WebSrv.Entities;

public enum EGameType
{
    UNDEFINED = 0,
    MOBILE_GAME = 1,
    SERVER_GAME = 2,
    SERVICE_GAME = 3,
    GAMECHAT = 4,
    CLIENT_USER_SERVER = 5,
}

public enum EGameClientType
{
    UNDEFINED = 0,
    GAME_CLIENT = 1,
    PERSONA = 2,
}

public enum ESkinTextureType
{
    SKIN = 0,
    CAPE = 1,
}

public enum EItemType
{
    UNDEFINED = 0,
    SERVER_GAME = 1,
    MOD = 2,
}

public enum EItemMasterType
{
    UNDEFINED = 0,
    GAME_CLIENT = 1,
    MOD = 2,
    SKIN = 10,
}

public enum EGameVersion
{
    NONE = 0,
    V_1_8 = 1,
    V_1_12 = 2,
    V_1_16 = 3,
    V_1_18 = 4,
    V_1_20 = 5,
    V_1_21 = 6,
}
