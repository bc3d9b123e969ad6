namespace Quariro.Common.Util;

/// <summary>
/// The launcher's data folders. Everything lies under <see cref="BasePath"/>, which can be moved
/// (tests point it at a temporary folder).
/// </summary>
public static class EnvironmentHelper
{
    public static string BasePath { get; set; } =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quariro");

    /// <summary>Saved settings (ConfigManager), one folder per user id.</summary>
    public static string ConfigPath => Path.Combine(BasePath, "config");

    /// <summary>The base client shared by every game.</summary>
    public static string GameBasePath => Path.Combine(BasePath, "game-base");

    /// <summary>One folder per game instance.</summary>
    public static string GamesPath => Path.Combine(BasePath, "games");

    /// <summary>Java runtimes the game clients run on.</summary>
    public static string GamesRuntimePath => Path.Combine(BasePath, "runtime");

    public static string GamePath(string gameId) => Path.Combine(GamesPath, gameId);

    /// <summary>The game's own configuration folder inside its instance.</summary>
    public static string GameConfigPath(string gameId) => Path.Combine(GamePath(gameId), ".minecraft", "config");
}
