namespace Quariro.Thrid.Game.Entities;

/// <summary>
/// An authorized mod kept in NetGameConfig.AuthMods. Nothing reads its members, so it holds none.
/// </summary>
public class AuthComponet
{
}
