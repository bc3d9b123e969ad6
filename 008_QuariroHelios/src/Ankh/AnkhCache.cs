using Quariro.Common.Config;

namespace Quariro.Ankh.Config;

/// <summary>
/// What the sign-in keeps between starts (config/AnkhCache.json): the last username, whether to
/// sign in again automatically, and the account server's token for that.
/// </summary>
public sealed class AnkhCache() : ConfigSection(string.Empty)
{
    public string? LastUsername
    {
        get => Prop();
        set => Prop(value);
    }

    public bool AutoLogin
    {
        get => Prop(() => AutoLogin, false);
        set => Prop(value, () => AutoLogin);
    }

    public string? Token
    {
        get => Prop();
        set => Prop(value);
    }
}
