using Microsoft.UI.Xaml;

namespace Quariro.NEL.Contracts;

/// <summary>
/// The app's own look settings; changes stay in memory until Save.
/// </summary>
public interface IAppSettingsService
{
    /// <summary>"Mica", "MicaAlt" or "Acrylic".</summary>
    string BackdropType { get; set; }
    ElementTheme CurrentTheme { get; set; }
    /// <summary>Set while a custom login background is in use; null otherwise.</summary>
    string? LoginBackgroundPath { get; set; }
    void Save();
}
