/*
 * Holds launcher settings in two sections: a global one shared by all games, with a base client
 * patch and per-version patch hashes, and a per-game one built from a game id, with the game patch
 * hash, item and module authorizations and MD5 strings. Every property reads and writes through
 * the base section's Prop calls, so these classes keep no values in their own fields.
 */
using Quariro.Common.Config;
using Quariro.Thrid.Game.Entities;
using WebSrv.Entities;

namespace Quariro.Thrid.Game.Config;

public class NetGameGlobalConfig : ConfigSection
{
	/// <summary>
	/// A single shared instance, so all code using Default reads and writes the same global
	/// section.
	/// </summary>
	public static readonly NetGameGlobalConfig Default = new NetGameGlobalConfig();
	
    /// <summary>
    /// Passes only "0" to the base, while NetGameConfig also passes its game id, which is what
    /// keeps this section global.
    /// </summary>
    public NetGameGlobalConfig() : base("0"){}

    public GameClientPatchEntity? BasePatch
    {
        get => Prop(()=>BasePatch);
        set => Prop(value,()=>BasePatch);
    }
    
    public Dictionary<EGameVersion,GameClientPatchEntity>? VersionPatchHash
    {
        get => Prop(()=>VersionPatchHash);
        set => Prop(value,()=>VersionPatchHash);
    }
}

public class NetGameConfig : ConfigSection
{
    /// <summary>
    /// 游戏作用域
    /// </summary>
    /// <param name="gameId"></param>
    public NetGameConfig(string? gameId) : base("0", gameId)
    {
    }
    /// <summary>
    /// 游戏补丁Hash
    /// </summary>
    public ItemDownloadEntity? GamePatchHash
    {
        get => Prop(()=>GamePatchHash);
        set => Prop(value,()=>GamePatchHash);
    }
    /// <summary>
    /// 插件补丁授权
    /// </summary>
    public List<ItemAuthorityEntity>? ItemAuthoritys
    {
        get => Prop(()=>ItemAuthoritys);
        set => Prop(value,()=>ItemAuthoritys);
    }

    public List<AuthComponet>? AuthMods
    {
        get => Prop(()=>AuthMods);
        set => Prop(value,()=>AuthMods);
    }

    public string? LauncherWrapperMD5
    {
        get => Prop();
        set => Prop(value);
    }
    public string? GameDataMD5
    {
        get => Prop();
        set => Prop(value);
    }
    public string? AuthModsInfoStr
    {
        get => Prop(); 
        set => Prop(value);
    }
}
