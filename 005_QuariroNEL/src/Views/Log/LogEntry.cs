/*
 * Holds one log line's text fields and optional display brushes; text defaults to empty and the
 * level to INFO, so unset text never reads null.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace Quariro.NEL.Views.Log
{
    /// <summary>日志条目模型</summary>
    public class LogEntry
    {
        public string Time { get; set; } = "";
        public string Level { get; set; } = "INFO";
        public string Message { get; set; } = "";
        public string Category { get; set; } = "";
        public Brush? LevelBrush { get; set; }
        public Brush? LevelForeground { get; set; }
        public Brush? MessageBrush { get; set; }
    }
}
