/*
 * Opens a 1280×820 launcher window on the login page and forces it into a normal bordered,
 * overlapped presenter. It hooks the native window procedure so that Windows enforces a minimum
 * size scaled by the window's DPI, and so it can tell when the user is dragging or resizing. While
 * that drag or resize is in progress, page navigations skip their slide-in animation. The backdrop
 * and theme are read from the app settings service at startup and can be changed later. The login
 * size lock is a flag that EnforceWindowedMode reads, so the flag is set before that method is
 * called.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Quariro.NEL.Contracts;
using Quariro.NEL.Helpers;
using Quariro.NEL.Views.Login;
using System;
using System.Runtime.InteropServices;

namespace Quariro.NEL.Views.Shell;

public sealed partial class MainWindow : Window
{
    private const int MinWidth = 900;
    private const int MinHeight = 600;
    private bool _lockLoginWindowSize;
    private bool _isResizing;
    /// <summary>
    /// Kept in a field so the delegate handed to native code stays reachable while the window
    /// lives; a local would be garbage-collected while comctl32 still calls it.
    /// </summary>
    private SUBCLASSPROC? _subclassProc;

    private const uint WM_GETMINMAXINFO = 0x0024;
    private const uint WM_ENTERSIZEMOVE = 0x0231;
    private const uint WM_EXITSIZEMOVE = 0x0232;

    public MainWindow()
    {
        InitializeComponent();

        // The same size that SetLoginWindowSizeLock restores when the lock is turned on.
        AppWindow.Resize(new Windows.Graphics.SizeInt32(1280, 820));

        ExtendsContentIntoTitleBar = true;
        SetTitleBar(AppTitleBar);
        SetupMinimumSize();
        EnforceWindowedMode();

        var appSettingsService = App.Services.GetRequiredService<IAppSettingsService>();
        SystemBackdrop = appSettingsService.BackdropType switch
        {
            "MicaAlt" => new MicaBackdrop { Kind = MicaKind.BaseAlt },
            "Acrylic" => new DesktopAcrylicBackdrop(),
            _ => new MicaBackdrop()
        };
        SetTheme(appSettingsService.CurrentTheme);

        RootFrame.Navigated += (_, args) =>
        {
            // _isResizing is set by the subclass callback between WM_ENTERSIZEMOVE and
            // WM_EXITSIZEMOVE.
            if (!_isResizing)
                PageTransitionHelper.RunSlideFadeIn(args.Content as UIElement, 14f, 260);
        };

        RootFrame.Navigate(typeof(LoginPage), null, new EntranceNavigationTransitionInfo());
    }

    private void EnforceWindowedMode()
    {
        try
        {
            if (AppWindow.Presenter.Kind != AppWindowPresenterKind.Overlapped)
            {
                AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped);
            }

            if (AppWindow.Presenter is OverlappedPresenter presenter)
            {
                // The login lock turns off maximize and resize, but minimizing is always allowed.
                presenter.IsMaximizable = !_lockLoginWindowSize;
                presenter.IsMinimizable = true;
                presenter.IsResizable = !_lockLoginWindowSize;
                presenter.SetBorderAndTitleBar(hasBorder: true, hasTitleBar: true);

                // A window that is already maximized when the lock turns on is restored, so the
                // locked size actually takes effect.
                if (_lockLoginWindowSize && presenter.State == OverlappedPresenterState.Maximized)
                {
                    presenter.Restore();
                }
            }
        }
        catch
        {
        }
    }

    public void SetLoginWindowSizeLock(bool locked)
    {
        _lockLoginWindowSize = locked;
        // Only locking resizes the window; unlocking keeps whatever size it has now.
        if (locked)
        {
            AppWindow.Resize(new Windows.Graphics.SizeInt32(1280, 820));
        }
        EnforceWindowedMode();
    }

    public void NavigateToShell()
    {
        RootFrame.Navigate(typeof(ShellPage), null, new EntranceNavigationTransitionInfo());
        // Cleared after Navigate, because Navigate pushes the page just left onto the back stack.
        RootFrame.BackStack.Clear();
    }

    public void NavigateToLogin()
    {
        RootFrame.Navigate(typeof(LoginPage), null, new SlideNavigationTransitionInfo
        {
            Effect = SlideNavigationTransitionEffect.FromLeft
        });
        RootFrame.BackStack.Clear();
    }

    public void SetTheme(ElementTheme theme)
    {
        // If Content is not a FrameworkElement, the call does nothing.
        if (Content is FrameworkElement root)
        {
            root.RequestedTheme = theme;
        }
    }

    public void SetBackdrop(string type)
    {
        // Unknown or empty strings fall back to the default Mica backdrop.
        SystemBackdrop = type switch
        {
            "MicaAlt" => new MicaBackdrop { Kind = MicaKind.BaseAlt },
            "Acrylic" => new DesktopAcrylicBackdrop(),
            _ => new MicaBackdrop()
        };
    }

    private void SetupMinimumSize()
    {
        var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(this);

        int value = 1;
        // Passes a 4-byte int, matching the size argument.
        DwmSetWindowAttribute(hWnd, 33 /* DWMWA_WINDOW_CORNER_PREFERENCE */, ref value, 4);

        _subclassProc = (hwnd, uMsg, wParam, lParam, uIdSubclass, dwRefData) =>
        {
            switch (uMsg)
            {
                case WM_GETMINMAXINFO:
                    {
                        // The OS hands over its MINMAXINFO, and only the minimum track size is
                        // overwritten before it is copied back. Returning 0 reports the message as
                        // handled, so DefSubclassProc does not run for it.
                        var minMax = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO))!;
                        // The scale is read on every call, so it follows the window to a monitor
                        // with another DPI, e.g. 144 DPI gives 1.5 and a minimum of 1350×900 pixels.
                        var scale = GetDpiForWindow(hwnd) / 96.0;
                        minMax.ptMinTrackSize.x = (int)(MinWidth * scale);
                        minMax.ptMinTrackSize.y = (int)(MinHeight * scale);
                        Marshal.StructureToPtr(minMax, lParam, false);
                        return 0;
                    }
                // The size/move messages only toggle the flag and then still reach
                // DefSubclassProc.
                case WM_ENTERSIZEMOVE:
                    _isResizing = true;
                    break;
                case WM_EXITSIZEMOVE:
                    _isResizing = false;
                    break;
            }
            return DefSubclassProc(hwnd, uMsg, wParam, lParam);
        };

        SetWindowSubclass(hWnd, _subclassProc, 0, 0);
    }

    [DllImport("comctl32.dll", SetLastError = true)]
    private static extern bool SetWindowSubclass(IntPtr hWnd, SUBCLASSPROC pfnSubclass, IntPtr uIdSubclass, IntPtr dwRefData);

    [DllImport("comctl32.dll", SetLastError = true)]
    private static extern IntPtr DefSubclassProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

    [DllImport("dwmapi.dll")]
    private static extern int DwmSetWindowAttribute(IntPtr hwnd, uint dwAttribute, ref int pvAttribute, int cbAttribute);

    [DllImport("user32.dll")]
    private static extern uint GetDpiForWindow(IntPtr hwnd);

    private delegate IntPtr SUBCLASSPROC(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam, IntPtr uIdSubclass, IntPtr dwRefData);

    /// <summary>
    /// Fields follow the native layout in order, since Marshal copies them sequentially; reordering
    /// them would corrupt the minimum size written back.
    /// </summary>
    private struct MINMAXINFO
    {
        public POINT ptReserved;
        public POINT ptMaxSize;
        public POINT ptMaxPosition;
        public POINT ptMinTrackSize;
        public POINT ptMaxTrackSize;
    }

    private struct POINT
    {
        public int x;
        public int y;
    }
}
