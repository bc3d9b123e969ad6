/*
 * Entry of the app: builds the service container (settings and page lookup), holds the shared
 * selection state, and opens the main window on launch.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Quariro.NEL.Contracts;
using Quariro.NEL.Services;
using Quariro.NEL.Views.Shell;

namespace Quariro.NEL;

public partial class App : Application
{
    public static IServiceProvider Services { get; private set; } = null!;
    public static MainWindow? MainWindow { get; private set; }
    public static AppState State { get; } = new();

    public App()
    {
        InitializeComponent();
        Services = new ServiceCollection()
            .AddSingleton<IAppSettingsService, AppSettingsService>()
            .AddSingleton<IPageService, PageService>()
            .BuildServiceProvider();
    }

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        MainWindow = new MainWindow();
        MainWindow.Activate();
    }
}
