/*
 * Builds one launcher progress record from per-file download items. FromDownloadItems sums sizes,
 * received bytes and speed with saturating addition, decides whether a percent can be given, and
 * formats the message with FormatBytes. ReportSafely delivers a record to an optional IProgress
 * and swallows anything the receiver throws.
 */
using Quariro.Thrid.Game.Download;

namespace Quariro.Thrid.Game;

/// <summary>
/// 启动器安全下载/校验/启动阶段向 View 层上报的结构化进度。
/// </summary>
public sealed record LaunchProgressUpdate(
    string Message,
    double? Percent = null,
    long ReceivedBytes = 0,
    long TotalBytes = 0,
    long BytesPerSecond = 0)
{
    /// <summary>
    /// 汇总本次安全下载/校验中的所有文件。
    /// 缺少任何一个文件体积时返回 null，避免 UI 误把不确定任务显示为 0%。
    /// </summary>
    public static LaunchProgressUpdate FromDownloadItems(
        IReadOnlyList<DownloadItem> items,
        long expectedFileCount)
    {
        // While fewer items than expected are listed, unlisted files are unaccounted for, so
        // percent stays null.
        bool hasExpectedCount = items.Count >= expectedFileCount;
        bool hasUnknownFinalSize = false;
        long receivedBytes = 0;
        long totalBytes = 0;
        long bytesPerSecond = 0;

        foreach (DownloadItem item in items)
        {
            DownloadStatus status = item.Status;
            long fileTotal = item.TotalBytes;

            // 已完成文件也必须携带体积及进度。下载线程内部可能先把
            // ProgressPercent 设为 100，然后再交给后台校验队列；若进度此时
            // 尚未包含该文件大小，Provider 会误发 0% 占位进度。
            if (status != DownloadStatus.Completed && fileTotal <= 0)
            {
                hasUnknownFinalSize = true;
            }

            if (fileTotal > 0)
            {
                totalBytes = AddSaturated(totalBytes, fileTotal);
                // Completed files count in full; others are clamped to 0..fileTotal so an
                // overshooting counter cannot push received past total.
                receivedBytes = AddSaturated(
                    receivedBytes,
                    status == DownloadStatus.Completed
                        ? fileTotal
                        : Math.Clamp(item.ReceivedBytes, 0, fileTotal));
            }

            if (status == DownloadStatus.Downloading)
            {
                // Speed sums only active downloads, with negative values counted as zero.
                bytesPerSecond = AddSaturated(bytesPerSecond, Math.Max(0, item.BytesPerSecond));
            }
        }

        double? percent = null;
        if (hasExpectedCount && !hasUnknownFinalSize)
        {
            // A zero total with every size known gives 100, e.g. an empty list with
            // expectedFileCount 0; 30 MB of 120 MB gives 25.
            percent = totalBytes > 0
                ? Math.Clamp((double)receivedBytes / totalBytes * 100d, 0, 100)
                : 100;
        }

        string message = "正在下载客户端";
        if (totalBytes > 0)
        {
            message += $" {FormatBytes(receivedBytes)} / {FormatBytes(totalBytes)}";
        }
        if (bytesPerSecond > 0)
        {
            message += $" · {FormatBytes(bytesPerSecond)}/s";
        }

        return new LaunchProgressUpdate(
            message,
            percent,
            receivedBytes,
            totalBytes,
            bytesPerSecond);
    }

    /// <summary>
    /// UI Provider 回调异常属于表现层故障，不能传播到下载/校验后台线程。
    /// </summary>
    public static void ReportSafely(IProgress<LaunchProgressUpdate>? progress, LaunchProgressUpdate update)
    {
        try
        {
            progress?.Report(update);
        }
        catch
        {
            // 展示层或日志层异常不应中断下载队列、后台校验队列和启动流程。
        }
    }

    private static long AddSaturated(long current, long value)
    {
        // Caps at long.MaxValue instead of wrapping; correct only for non-negative inputs, which
        // every caller here passes.
        return value > long.MaxValue - current ? long.MaxValue : current + value;
    }

    private static string FormatBytes(long bytes)
    {
        string[] units = ["B", "KB", "MB", "GB"];
        double value = Math.Max(0, bytes);
        int unitIndex = 0;
        // 1536 gives "1.5 KB"; 5 TB stops at GB as "5120 GB".
        while (value >= 1024 && unitIndex < units.Length - 1)
        {
            value /= 1024;
            unitIndex++;
        }

        return $"{value:0.#} {units[unitIndex]}";
    }
}
