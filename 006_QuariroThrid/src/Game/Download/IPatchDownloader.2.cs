using System;
using System.Threading.Tasks;

namespace Quariro.Thrid.Game.Download;

public interface IPatchDownloader
{
    Task DownloadAsync(PatchDescriptor descriptor);

    event EventHandler<DownloadListChangedEventArgs> DownloadListChanged;

    // 成员完成事件（共享给所有下载任务）
    event EventHandler<TaskCompletedEventArgs> Completed;
}
