using Quariro.Thrid.Game;
using Quariro.Thrid.Game.Download;
using Quariro.Thrid.State;

namespace Quariro.Tests.Thrid;

public class LaunchProgressTests
{
    private const long MB = 1024 * 1024;

    private static DownloadItem Item(long received, long total, long bps, DownloadStatus status)
    {
        var item = new DownloadItem { PatchId = "p", LocalPath = "f", Url = "u" };
        if (status == DownloadStatus.Downloading) item.MarkDownloading();
        item.UpdateProgress(received, total, bps);
        if (status == DownloadStatus.Completed) item.MarkCompleted();
        return item;
    }

    [Fact]
    public void FromDownloadItems_gives_percent_only_when_every_size_is_known()
    {
        var update = LaunchProgressUpdate.FromDownloadItems(
            [Item(10 * MB, 20 * MB, 0, DownloadStatus.Completed), Item(20 * MB, 100 * MB, 1536, DownloadStatus.Downloading)], 2);
        // The completed file counts in full: 40 MB of 120 MB.
        Assert.Equal(40 * MB, update.ReceivedBytes);
        Assert.Equal(100d / 3, update.Percent!.Value, 6);
        Assert.Equal("正在下载客户端 40 MB / 120 MB · 1.5 KB/s", update.Message);

        // Fewer items than expected, or a running file of unknown size: no percent.
        Assert.Null(LaunchProgressUpdate.FromDownloadItems([Item(5, 10, 0, DownloadStatus.Downloading)], 2).Percent);
        var unknown = LaunchProgressUpdate.FromDownloadItems([Item(5, 0, 0, DownloadStatus.Downloading)], 1);
        Assert.Null(unknown.Percent);
        Assert.Equal("正在下载客户端", unknown.Message);

        // Overshoot is clamped, speed counts only running files, nothing to do is 100.
        var over = LaunchProgressUpdate.FromDownloadItems([Item(30, 10, 99, DownloadStatus.Pending)], 1);
        Assert.Equal((10L, 100d, 0L), (over.ReceivedBytes, over.Percent!.Value, over.BytesPerSecond));
        Assert.Equal(100, LaunchProgressUpdate.FromDownloadItems([], 0).Percent);
    }

    [Fact]
    public void LogRingBuffer_wraps_and_GetRange_counts_from_either_end()
    {
        var log = new LogRingBuffer(3);
        foreach (var line in new[] { "a", "b", "c", "d", "e" })
            log.Add(line);

        Assert.Equal(3, log.Count);
        Assert.Equal(["c", "d", "e"], log.GetLatest(10));
        Assert.Equal(["d", "e"], log.GetRange(-2));
        Assert.Equal(["d", "e"], log.GetRange(1));
        Assert.Empty(log.GetRange(3));

        log.Clear();
        log.Add("f");
        Assert.Equal(["f"], log.GetRange(0));
    }
}
