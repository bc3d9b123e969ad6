/*
 * Shows, for every launch state (one per user, game account and game), its download and install
 * tasks with their progress and the newest lines of its log and of each role's log (where the game's
 * own output goes). Task rows change in place without
 * events, so a timer on the UI thread rebuilds the cards each second, but only when a task or the
 * log changed since the last build.
 */
using System.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Quariro.Thrid.State;

namespace Quariro.NEL.Views.Launch;

public sealed partial class LaunchPage : Page
{
    private const int LogLines = 50;
    private readonly DispatcherTimer _timer = new() { Interval = TimeSpan.FromSeconds(1) };
    private string _lastSignature = "";

    public LaunchPage()
    {
        InitializeComponent();
        _timer.Tick += (_, _) => Refresh(false);
        ActualThemeChanged += (_, _) => Refresh(true);
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        Refresh(true);
        _timer.Start();
    }

    private void Page_Unloaded(object sender, RoutedEventArgs e) => _timer.Stop();

    private void Refresh(bool force)
    {
        var states = LaunchStateFactory.GetAll()
            .Select(s => (State: s, Tasks: s.GetTasksSnapshot(), Logs: s.GetSharedLogsSnapshot(),
                Roles: s.RoleLogs.Keys.Order().Select(r => (Role: r, Lines: s.GetRoleLog(r).GetLatest(LogLines))).ToArray()))
            .Where(s => s.Tasks.Length > 0 || s.Logs.Length > 0 || s.Roles.Length > 0)
            .ToList();

        var signature = new StringBuilder();
        foreach (var (state, tasks, logs, roles) in states)
        {
            signature.Append(state.GameId).Append('|').Append(state.GameUserId).Append('|').Append(logs.Length);
            foreach (var t in tasks)
                signature.Append('|').Append(t.Name).Append(t.Status).Append((int)t.Progress);
            // A full role log keeps its count, so its newest line marks a change too.
            foreach (var (role, lines) in roles)
                signature.Append('|').Append(role).Append(lines.Count).Append(lines.LastOrDefault());
            signature.Append(';');
        }
        if (!force && signature.ToString() == _lastSignature) return;
        _lastSignature = signature.ToString();

        StatesPanel.Children.Clear();
        EmptyState.Visibility = states.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        foreach (var (state, tasks, logs, roles) in states)
            StatesPanel.Children.Add(BuildCard(state, tasks, logs, roles));
    }

    private static Border BuildCard(LaunchStateService state, LaunchTask[] tasks, string[] logs, (string Role, IReadOnlyList<string> Lines)[] roles)
    {
        var res = Application.Current.Resources;
        var panel = new StackPanel { Spacing = 8 };
        panel.Children.Add(new TextBlock
        {
            Text = $"游戏 {state.GameId}",
            Style = (Style)res["BodyStrongTextBlockStyle"]
        });
        panel.Children.Add(new TextBlock
        {
            Text = $"游戏账号 {state.GameUserId}",
            Style = (Style)res["CaptionTextBlockStyle"],
            Foreground = (Brush)res["TextFillColorSecondaryBrush"]
        });

        foreach (var task in tasks)
        {
            var row = new Grid { ColumnSpacing = 12 };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            var name = new TextBlock
            {
                Text = $"{(task.Type == LaunchTaskType.Download ? "下载" : "安装")} {task.Name}",
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Center
            };
            var bar = new ProgressBar { Value = task.Progress, Maximum = 100, VerticalAlignment = VerticalAlignment.Center };
            var status = new TextBlock
            {
                Text = task.Status,
                TextTrimming = TextTrimming.CharacterEllipsis,
                Style = (Style)res["CaptionTextBlockStyle"],
                Foreground = (Brush)res["TextFillColorSecondaryBrush"],
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(bar, 1);
            Grid.SetColumn(status, 2);
            row.Children.Add(name);
            row.Children.Add(bar);
            row.Children.Add(status);
            panel.Children.Add(row);
        }

        if (logs.Length > 0)
            AddLog(logs.TakeLast(LogLines));
        foreach (var (role, lines) in roles)
        {
            panel.Children.Add(new TextBlock { Text = $"角色 {role}", Style = (Style)res["BodyStrongTextBlockStyle"] });
            AddLog(lines);
        }

        return new Border
        {
            Child = panel,
            Padding = new Thickness(16),
            CornerRadius = new CornerRadius(8),
            BorderThickness = new Thickness(1),
            Background = (Brush)res["CardBackgroundFillColorDefaultBrush"],
            BorderBrush = (Brush)res["CardStrokeColorDefaultBrush"]
        };

        void AddLog(IEnumerable<string> lines) => panel.Children.Add(new TextBlock
        {
            Text = string.Join(Environment.NewLine, lines),
            FontFamily = new FontFamily("Consolas"),
            FontSize = 12,
            TextWrapping = TextWrapping.Wrap,
            IsTextSelectionEnabled = true,
            Foreground = (Brush)res["TextFillColorSecondaryBrush"]
        });
    }
}
