namespace Quariro.Thrid.Game.Download;

/// <summary>
/// 下载状态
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
