using Quariro.Ankh.Config;

namespace Quariro.Ankh.Client;

public static class AuthManager
{
    /// <summary>Opened at first use, under the EnvironmentHelper base folder of that moment.</summary>
    public static AnkhCache AnkhCache => field ??= new AnkhCache();
}
