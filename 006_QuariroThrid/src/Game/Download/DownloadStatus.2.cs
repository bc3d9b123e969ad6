namespace Quariro.Thrid.Game.Download;

/// <summary>
/// Values are implicit, counted from 0 in declaration order, so inserting a member renumbers every
/// member after it.
/// </summary>
public enum DownloadStatus
{
    Pending,      // 等待
    Downloading,  // 下载中
    Completed,    // 完成
    Failed        // 失败
}
