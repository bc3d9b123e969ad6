namespace Quariro.Thrid.Game.Download;

/// <summary>
/// 下载列表监视器：允许外部视图仅对列表变化做响应，避免直接依赖下载器实现。
/// </summary>
public interface IDownloadListMonitor
{
    /// <summary>读取当前列表</summary>
    IReadOnlyList<DownloadItem> List { get; }

    /// <summary>当列表项集合发生增删替换时触发</summary>
    /// <remarks>Progress within an item is not signalled here.</remarks>
    event EventHandler? ListChanged;
}
