namespace Quariro.Thrid.Game.Download;

/// <summary>
/// One file of a patch as the downloader tracks it. Writers change it under SyncRoot.
/// </summary>
public sealed class DownloadItem
{
    public required string PatchId { get; init; }
    public required string LocalPath { get; init; }
    public required string Url { get; init; }
    public object SyncRoot { get; } = new();

    public DownloadStatus Status { get; private set; } = DownloadStatus.Pending;
    public long TotalBytes { get; private set; }
    public long ReceivedBytes { get; private set; }
    public long BytesPerSecond { get; private set; }

    public void MarkDownloading() => Status = DownloadStatus.Downloading;

    public void MarkCompleted()
    {
        Status = DownloadStatus.Completed;
        BytesPerSecond = 0;
    }

    public void MarkFailed()
    {
        Status = DownloadStatus.Failed;
        BytesPerSecond = 0;
    }

    public void UpdateProgress(long bytes, long totalBytes, long bps)
    {
        ReceivedBytes = bytes;
        TotalBytes = totalBytes;
        BytesPerSecond = bps;
    }
}
