using System;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Game.Proxy.PacketHandler.Play.BJD;
using Quariro.Game.Proxy.PacketHandler.Play.PluginMessage;
using Quariro.Helios.Client;
using Quariro.Thrid.State;

namespace Quariro.NEL.Views.Servers;

public sealed partial class ServerPluginSelectionPage : Page
{
    private ServerPluginPageContext? _context;
    private bool _hasChanged;
    private readonly Dictionary<string, string> _pluginDisplayMap = new(StringComparer.Ordinal);

    private static bool _externalPluginsLoaded;

    public ServerPluginSelectionPage()
    {
        InitializeComponent();

        ActualThemeChanged += (_, _) =>
        {
            if (_context is not null)
                LoadPlugins();
        };
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        if (e.Parameter is ServerPluginContext spCtx && spCtx.Server is not null)
        {
            var userId = QuariroClient.Auth.User?.Id.ToString() ?? "0";
            var entityId = spCtx.Manager?.GameAccount?.EntityID ?? "";
            _context = new ServerPluginPageContext
            {
                Server = spCtx.Server,
                RoleName = spCtx.RoleName ?? "",
                UserId = userId,
                EntityId = entityId
            };
        }
        else
        {
            _context = e.Parameter as ServerPluginPageContext;
        }

        ServerNameText.Text = _context?.Server.Name ?? "";

        LoadPlugins();
    }

    #region 加载插件列表

    private void LoadPlugins()
    {
        PluginList.Children.Clear();
        _pluginDisplayMap.Clear();

        if (_context is null)
            return;

        try
        {
            EnsureExternalPluginsLoaded();

            var descriptors = PluginMessageHandlerFactory.GetPluginDescriptors(
                _context.Server.GameId,
                _context.Server.GameVersion ?? "");

            if (descriptors.Count == 0)
            {
                PluginList.Children.Add(new TextBlock
                {
                    Text = "该服务器无可配置插件",
                    Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"],
                    Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"]
                });
                return;
            }

            var disabled = GetCurrentDisabledPluginKeys();
            foreach (var descriptor in descriptors)
            {
                _pluginDisplayMap[descriptor.Key] = descriptor.DisplayName;
                var toggle = new ToggleSwitch
                {
                    Header = descriptor.DisplayName,
                    IsOn = !disabled.Contains(descriptor.Key),
                    Tag = descriptor.Key
                };
                toggle.Toggled += PluginToggle_Toggled;
                if (!string.IsNullOrWhiteSpace(descriptor.Description))
                    ToolTipService.SetToolTip(toggle, descriptor.Description);
                PluginList.Children.Add(toggle);
            }

            RefreshSelectedPluginList();
        }
        catch
        {
            PluginList.Children.Add(new TextBlock
            {
                Text = "加载插件列表失败",
                Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"],
                Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"]
            });
            RefreshSelectedPluginList();
        }
    }

    #endregion

    #region 导航行为

    protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
    {
        base.OnNavigatingFrom(e);
        if (_hasChanged)
            SavePluginConfig();
    }

    private void PluginToggle_Toggled(object sender, RoutedEventArgs e)
    {
        _hasChanged = true;
        RefreshSelectedPluginList();
    }

    private void BreadcrumbServers_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_hasChanged)
            SavePluginConfig();
        Frame.Navigate(typeof(ServerListPage), null, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbRoles_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_hasChanged)
            SavePluginConfig();
        if (_context?.Server is null) return;
        Frame.Navigate(typeof(ServerRolePage), _context.Server, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    private void BreadcrumbServerDetail_Tapped(object sender, TappedRoutedEventArgs e)
    {
        if (_hasChanged)
            SavePluginConfig();
        if (_context?.Server is null) return;
        Frame.Navigate(typeof(ServerRoleDetailPage), new ServerRoleDetailContext
        {
            Server = _context.Server,
            RoleName = _context.RoleName
        }, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    #endregion

    #region 获取/保存插件配置

    private HashSet<string> GetCurrentDisabledPluginKeys()
    {
        if (_context is null)
            return new HashSet<string>(StringComparer.Ordinal);

        try
        {
            var launch = LaunchStateFactory.Get(_context.UserId, _context.EntityId, _context.Server.GameId);
            var config = launch.GetProxyPluginConfig(_context.RoleName);
            return config.DisabledPluginKeys ?? new HashSet<string>(StringComparer.Ordinal);
        }
        catch
        {
            return new HashSet<string>(StringComparer.Ordinal);
        }
    }

    private void SavePluginConfig()
    {
        if (_context is null)
            return;

        try
        {
            var launch = LaunchStateFactory.Get(_context.UserId, _context.EntityId, _context.Server.GameId);

            var disabledKeys = new HashSet<string>(StringComparer.Ordinal);
            foreach (var child in PluginList.Children)
            {
                if (child is not ToggleSwitch toggle)
                    continue;
                var key = toggle.Tag as string;
                if (key is null)
                    continue;
                if (!toggle.IsOn)
                    disabledKeys.Add(key);
            }

            launch.SaveProxyPluginConfig(_context.RoleName, new LaunchProxyPluginConfig
            {
                DisabledPluginKeys = disabledKeys
            });
        }
        catch
        {
        }
    }

    private static void EnsureExternalPluginsLoaded()
    {
        if (_externalPluginsLoaded)
            return;

        try
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunModuleConstructor(typeof(BJDS2CEventHandler).Module.ModuleHandle);
        }
        catch
        {
        }

        _externalPluginsLoaded = true;
    }

    #endregion

    private void RefreshSelectedPluginList()
    {
        SelectedPluginList.Children.Clear();

        var enabledNames = new List<string>();
        foreach (var child in PluginList.Children)
        {
            if (child is not ToggleSwitch toggle)
                continue;
            if (!toggle.IsOn)
                continue;
            var key = toggle.Tag as string;
            if (key is null)
                continue;
            if (_pluginDisplayMap.TryGetValue(key, out var name))
                enabledNames.Add(name);
            else if (toggle.Header is string header)
                enabledNames.Add(header);
        }

        if (enabledNames.Count == 0)
        {
            SelectedPluginTitleText.Text = "已选插件 (0)";
            SelectedPluginEmptyText.Text = "暂无已选插件";
            SelectedPluginList.Children.Add(SelectedPluginEmptyText);
            return;
        }

        SelectedPluginTitleText.Text = $"已选插件 ({enabledNames.Count})";

        foreach (var name in enabledNames)
        {
            var itemRoot = new Border
            {
                Padding = new Thickness(8, 6, 8, 6),
                CornerRadius = new CornerRadius(8),
                Background = (Brush)Application.Current.Resources["ControlFillColorTransparentBrush"],
                BorderThickness = new Thickness(0)
            };

            var itemPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8
            };

            var checkIcon = new Border
            {
                Width = 20,
                Height = 20,
                CornerRadius = new CornerRadius(6),
                VerticalAlignment = VerticalAlignment.Center,
                Background = (Brush)Application.Current.Resources["SubtleFillColorSecondaryBrush"],
                Child = new FontIcon
                {
                    Glyph = "\uE73E",
                    Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
                    FontSize = 10,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                }
            };
            itemPanel.Children.Add(checkIcon);

            var textStack = new StackPanel { Spacing = 1, VerticalAlignment = VerticalAlignment.Center };
            textStack.Children.Add(new TextBlock
            {
                Text = name,
                Style = (Style)Application.Current.Resources["BodyStrongTextBlockStyle"],
                Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"]
            });
            textStack.Children.Add(new TextBlock
            {
                Text = "已启用",
                Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"],
                Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
            });
            itemPanel.Children.Add(textStack);

            itemRoot.Child = itemPanel;
            SelectedPluginList.Children.Add(itemRoot);
        }
    }

    private void Breadcrumb_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }
}

public sealed class ServerRoleDetailContext
{
    public required ServerItem Server { get; init; }
    public required string RoleName { get; init; }
}
