using System;
using System.Threading.Tasks;

namespace Quariro.Thrid.Game.Download;

public interface IPatchInstaller
{
    string Id();

    /// <summary>
    /// IsNew is returned together with the descriptor, so a single call gives both the patch and
    /// whether it counts as new.
    /// </summary>
    Task<(PatchDescriptor Desc, bool IsNew)> CheckUpdateAsync(NetGame game);

    Task InstallAsync(PatchDescriptor descriptor);

    // 成员完成事件（共享给所有下载任务）
    event EventHandler<InstallProgressChangedEventArgs> ProgressChanged;
    event EventHandler<TaskCompletedEventArgs> Completed;
}
