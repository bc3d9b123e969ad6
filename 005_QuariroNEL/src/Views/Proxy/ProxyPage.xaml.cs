/*
 * Lists every running game proxy from all launch states as a card built in code, with a status
 * dot, the local proxy address, the player name, the upstream address, a running badge, and copy
 * and stop buttons. RefreshProxyList is the one path that builds the list: page load, the refresh
 * button, a theme change and a stop click all call it, and it clears the panel before rebuilding.
 * When the client is not logged in, no proxy is running, or an exception escapes, the empty-state
 * text is shown.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quariro.Thrid.State;
using System.Collections.Generic;

namespace Quariro.NEL.Views.Proxy
{
    public sealed partial class ProxyPage : Page
    {
        public ProxyPage()
        {
            InitializeComponent();
            // Cards take their brushes and styles from application resources at build time, not
            // through theme bindings, so a theme change rebuilds them.
            ActualThemeChanged += (_, _) => RefreshProxyList();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshProxyList();
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            RefreshProxyList();
        }

        private void RefreshProxyList()
        {
            // Clearing first means the early returns below leave no cards from the previous
            // refresh.
            ProxyCardsPanel.Children.Clear();
            try
            {
                // A logged-out client shows the empty state without asking any launch state for
                // proxies.
                if (!Quariro.Helios.Client.QuariroClient.IsLogin())
                {
                    ShowEmpty();
                    return;
                }

                var all = new List<(LaunchStateService State, string Role, Quariro.Game.Proxy.CSProxyServer Proxy)>();
                // Collects proxies across every launch state; one state can contribute several.
                foreach (var state in LaunchStateFactory.GetAll())
                {
                    // A state that throws while listing its proxies is skipped, so proxies from
                    // the other states still appear.
                    try
                    {
                        foreach (var (role, proxy) in state.ProxyServers)
                        {
                            // Only proxies reporting Running are shown; stopped ones are left out.
                            if (proxy.Running) all.Add((state, role, proxy));
                        }
                    }
                    catch { }
                }

                if (all.Count == 0)
                {
                    ShowEmpty();
                    return;
                }

                // Hides an empty state that an earlier refresh may have shown, since ShowEmpty
                // only ever makes it visible.
                EmptyState.Visibility = Visibility.Collapsed;
                foreach (var (state, role, proxy) in all)
                {
                    string displayAddr = $"{proxy.ProxyServerIP}:{proxy.ProxyServerPort}";

                    var card = new Grid
                    {
                        Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["CardBackgroundFillColorDefaultBrush"],
                        BorderBrush = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["CardStrokeColorDefaultBrush"],
                        BorderThickness = new Thickness(1),
                        CornerRadius = new CornerRadius(8),
                        Padding = new Thickness(16),
                        ColumnSpacing = 12
                    };
                    // Five columns: dot, info panel taking the remaining width, badge, copy button
                    // and stop button; the Grid.SetColumn indices 0 to 4 below must keep this
                    // order.
                    card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    card.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                    // Status dot
                    var statusDot = new Microsoft.UI.Xaml.Shapes.Ellipse
                    {
                        Width = 10, Height = 10,
                        Fill = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SystemFillColorSuccessBrush"],
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    Grid.SetColumn(statusDot, 0);
                    card.Children.Add(statusDot);

                    // Address + player info
                    var infoPanel = new StackPanel { Spacing = 2, VerticalAlignment = VerticalAlignment.Center };
                    var addrText = new TextBlock
                    {
                        Text = displayAddr,
                        Style = (Microsoft.UI.Xaml.Style)Microsoft.UI.Xaml.Application.Current.Resources["BodyStrongTextBlockStyle"],
                        IsTextSelectionEnabled = true
                    };
                    var subInfo = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 12 };
                    // A null player name shows as "--".
                    subInfo.Children.Add(new TextBlock
                    {
                        Text = "玩家: " + (proxy.PlayerName ?? "--"),
                        Style = (Microsoft.UI.Xaml.Style)Microsoft.UI.Xaml.Application.Current.Resources["CaptionTextBlockStyle"],
                        Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"]
                    });
                    // The upstream line shows the ServerIP and ServerPort the proxy connects to,
                    // as opposed to the local proxy address above it.
                    subInfo.Children.Add(new TextBlock
                    {
                        Text = $"上游: {proxy.ServerIP}:{proxy.ServerPort}",
                        Style = (Microsoft.UI.Xaml.Style)Microsoft.UI.Xaml.Application.Current.Resources["CaptionTextBlockStyle"],
                        Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorTertiaryBrush"]
                    });
                    infoPanel.Children.Add(addrText);
                    infoPanel.Children.Add(subInfo);
                    Grid.SetColumn(infoPanel, 1);
                    card.Children.Add(infoPanel);

                    // Status badge
                    var badge = new Border
                    {
                        Padding = new Thickness(8, 3, 8, 3),
                        CornerRadius = new CornerRadius(4),
                        Child = new TextBlock
                        {
                            Text = "运行中",
                            FontSize = 11,
                            Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SystemFillColorSuccessBrush"]
                        },
                        VerticalAlignment = VerticalAlignment.Center,
                        Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SystemFillColorSuccessBackgroundBrush"]
                    };
                    Grid.SetColumn(badge, 2);
                    card.Children.Add(badge);

                    // Copy button
                    var copyBtn = new Button
                    {
                        Content = new FontIcon { Glyph = "\uE8C8", FontSize = 14 },
                        VerticalAlignment = VerticalAlignment.Center,
                        Padding = new Thickness(8, 6, 8, 6)
                    };
                    ToolTipService.SetToolTip(copyBtn, "复制代理地址");
                    // Puts the proxy address on the clipboard as plain text.
                    copyBtn.Click += (s, ev) =>
                    {
                        var dp = new Windows.ApplicationModel.DataTransfer.DataPackage();
                        dp.SetText(displayAddr);
                        Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(dp);
                    };
                    Grid.SetColumn(copyBtn, 3);
                    card.Children.Add(copyBtn);

                    // Stop button
                    var stopBtn = new Button
                    {
                        Content = new FontIcon { Glyph = "\uE71A", FontSize = 14 },
                        VerticalAlignment = VerticalAlignment.Center,
                        Padding = new Thickness(8, 6, 8, 6)
                    };
                    ToolTipService.SetToolTip(stopBtn, "停止代理");
                    stopBtn.Click += async (s, ev) =>
                    {
                        // Stopped through its launch state, which also takes it out of that
                        // state's proxy list; an error is ignored and the list is still rebuilt.
                        try { await state.StopProxyServerAsync(role, proxy); } catch { }
                        RefreshProxyList();
                    };
                    Grid.SetColumn(stopBtn, 4);
                    card.Children.Add(stopBtn);

                    ProxyCardsPanel.Children.Add(card);
                }
            }
            catch
            {
                // Any other exception, such as a missing resource key, ends in the empty-state
                // text.
                ShowEmpty();
            }
        }

        private void ShowEmpty()
        {
            // Only makes the message visible; a later refresh that finds running proxies hides it
            // again.
            EmptyState.Visibility = Visibility.Visible;
        }
    }
}
