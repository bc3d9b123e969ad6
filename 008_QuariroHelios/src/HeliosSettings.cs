using System.Text.Json;
using Quariro.Common.Util;
using WebSrv.Abstractions.Launcher;

namespace Quariro.Helios;

/// <summary>
/// The endpoints the client talks to, read from settings.json in EnvironmentHelper.BasePath:
/// the account server, the chat hub (with the secret its tokens are signed with) and the web API's
/// ServerConfig. Read once, at first use.
/// </summary>
public sealed class HeliosSettings
{
    public static string FilePath => Path.Combine(EnvironmentHelper.BasePath, "settings.json");

    /// <summary>Loaded from FilePath at first read; set it to use other endpoints.</summary>
    public static HeliosSettings Current
    {
        get => field ??= Load();
        set;
    }

    public string AccountServerUrl { get; set; } = string.Empty;
    public string IrcEndpoint { get; set; } = string.Empty;
    public string IrcTokenSecret { get; set; } = string.Empty;
    public ServerConfig ServerConfig { get; set; } = new();

    public static HeliosSettings Load() => File.Exists(FilePath)
        ? JsonSerializer.Deserialize<HeliosSettings>(File.ReadAllText(FilePath)) ?? new HeliosSettings()
        : new HeliosSettings();

    /// <summary>The value, or an error naming the setting and the file when it is blank.</summary>
    public static string Require(string value, string name) => string.IsNullOrWhiteSpace(value)
        ? throw new InvalidOperationException($"{name} is not set in {FilePath}")
        : value;
}
