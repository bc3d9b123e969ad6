/*
 * Maps the stored theme and backdrop to combo box indices when the page is built, then turns each
 * user choice back into a setting through the chosen item's Tag, saves it and applies it to the
 * main window. The index order must match the item order in the page markup.
 */
using Quariro.NEL.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Quariro.NEL.Views.Settings;

public sealed partial class SettingsPage : Page
{
    private readonly IAppSettingsService _settings;
    /// <summary>
    /// Stays false until the constructor has set both starting selections, so the handlers ignore
    /// the SelectionChanged events that setting SelectedIndex raises.
    /// </summary>
    private bool _initialized;

    public SettingsPage()
    {
        this.InitializeComponent();

        _settings = App.Services.GetRequiredService<IAppSettingsService>();

        // Initialize combo selections
        ThemeComboBox.SelectedIndex = _settings.CurrentTheme switch
        {
            ElementTheme.Light => 1,
            ElementTheme.Dark => 2,
            _ => 0
        };

        // Any stored value other than "MicaAlt" or "Acrylic" selects index 0, the Mica item.
        BackdropComboBox.SelectedIndex = _settings.BackdropType switch
        {
            "MicaAlt" => 1,
            "Acrylic" => 2,
            _ => 0
        };

        _initialized = true;
    }

    private void ThemeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_initialized)
            return;

        if (ThemeComboBox.SelectedItem is ComboBoxItem item && item.Tag is string tag)
        {
            var theme = tag switch
            {
                "Light" => ElementTheme.Light,
                "Dark" => ElementTheme.Dark,
                _ => ElementTheme.Default
            };

            _settings.CurrentTheme = theme;
            _settings.Save();

            App.MainWindow?.SetTheme(theme);

            // Keep the page itself in sync
            this.RequestedTheme = theme;
        }
    }

    private void BackdropComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_initialized)
            return;

        if (BackdropComboBox.SelectedItem is ComboBoxItem item && item.Tag is string tag)
        {
            // The Tag string itself is stored, so the saved values are exactly the markup tags.
            _settings.BackdropType = tag;
            _settings.Save();

            App.MainWindow?.SetBackdrop(tag);
        }
    }
}
