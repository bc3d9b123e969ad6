namespace Quariro.Thrid.Game.Download;

/// <summary>
/// 下载状态
/// Values are implicit, counted from 0 in declaration order, so inserting a member
/// renumbers every member after it.
/// </summary>
public enum DownloadStatus
{
    /// <summary>等待下载</summary>
    Pending,

    /// <summary>下载中</summary>
    Downloading,

    /// <summary>补丁下载完成</summary>
    Completed,
    
    /// <summary>失败</summary>
    Failed,
}
