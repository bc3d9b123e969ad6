/*
 * The app's log: any code calls the static Info/Warn/Error/Cloud from any thread, and the row is
 * added to one shared list on the UI thread; the page shows that list.
 */
using System.Collections.ObjectModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace Quariro.NEL.Views.Log;

public sealed partial class LogPage : Page
{
    public static ObservableCollection<LogEntry> Entries { get; } = [];

    public LogPage()
    {
        InitializeComponent();
        LogList.ItemsSource = Entries;
    }

    public static void Info(string message, string category = "") => Add("INFO", message, category);
    public static void Warn(string message, string category = "") => Add("WARN", message, category);
    public static void Error(string message, string category = "") => Add("ERROR", message, category);
    public static void Cloud(string message) => Add("CLOUD", message, "云服务");

    private static void Add(string level, string message, string category)
    {
        var time = DateTime.Now.ToString("HH:mm:ss");
        var queue = App.MainWindow?.DispatcherQueue;
        if (queue is null || queue.HasThreadAccess)
            AddOnUiThread(level, message, category, time);
        else
            queue.TryEnqueue(() => AddOnUiThread(level, message, category, time));
    }

    /// <summary>
    /// Brushes come from the theme resources, which are read on the UI thread only.
    /// </summary>
    private static void AddOnUiThread(string level, string message, string category, string time)
    {
        var (badge, fore) = level switch
        {
            "WARN" => ("SystemFillColorCautionBackgroundBrush", "SystemFillColorCautionBrush"),
            "ERROR" => ("SystemFillColorCriticalBackgroundBrush", "SystemFillColorCriticalBrush"),
            "CLOUD" => ("SystemFillColorSuccessBackgroundBrush", "SystemFillColorSuccessBrush"),
            _ => ("SystemFillColorAttentionBackgroundBrush", "SystemFillColorAttentionBrush"),
        };
        var resources = Application.Current?.Resources;
        Entries.Add(new LogEntry
        {
            Time = time,
            Level = level,
            Message = message,
            Category = category,
            LevelBrush = resources?[badge] as Brush,
            LevelForeground = resources?[fore] as Brush,
            MessageBrush = resources?[level == "ERROR" ? fore : "TextFillColorPrimaryBrush"] as Brush,
        });
    }
}
