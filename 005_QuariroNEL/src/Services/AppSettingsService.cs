/*
 * Keeps the look settings in settings.json inside the app's local folder; a missing or unreadable
 * file gives the defaults.
 */
using System.Text.Json;
using Microsoft.UI.Xaml;
using Quariro.NEL.Contracts;

namespace Quariro.NEL.Services;

public sealed class AppSettingsService : IAppSettingsService
{
    private static string SettingsPath => Path.Combine(GetLocalDir(), "settings.json");

    public string BackdropType { get; set; } = "Mica";
    public ElementTheme CurrentTheme { get; set; } = ElementTheme.Default;
    public string? LoginBackgroundPath { get; set; }

    public AppSettingsService()
    {
        try
        {
            if (!File.Exists(SettingsPath)) return;
            var saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(SettingsPath));
            if (saved is null) return;
            BackdropType = saved.BackdropType ?? BackdropType;
            CurrentTheme = saved.CurrentTheme;
            LoginBackgroundPath = saved.LoginBackgroundPath;
        }
        catch { }
    }

    /// <summary>
    /// %LOCALAPPDATA%\Quariro.NEL, created on first use.
    /// </summary>
    public static string GetLocalDir()
    {
        var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quariro.NEL");
        Directory.CreateDirectory(dir);
        return dir;
    }

    public void Save()
    {
        File.WriteAllText(SettingsPath, JsonSerializer.Serialize(new Saved(BackdropType, CurrentTheme, LoginBackgroundPath)));
    }

    private sealed record Saved(string? BackdropType, ElementTheme CurrentTheme, string? LoginBackgroundPath);
}
