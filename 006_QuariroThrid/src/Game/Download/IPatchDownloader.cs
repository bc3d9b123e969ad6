using System.Threading.Tasks;

namespace Quariro.Thrid.Game.Download;

/// <summary>
/// 补丁器下载器：只专注下载文件，不参与具体安装与清理。
/// </summary>
public interface IPatchDownloader
{
    /// <summary>
    /// 异步下载文件
    /// </summary>
    Task DownloadAsync(PatchDescriptor descriptor);
    /// <summary>
    /// 下载列表改变
    /// </summary>
    event EventHandler<DownloadListChangedEventArgs>? DownloadListChanged;

    /// <summary>
    /// 下载项完成
    /// </summary>
    event EventHandler<TaskCompletedEventArgs>? Completed;
}
