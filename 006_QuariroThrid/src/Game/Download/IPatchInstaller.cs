/*
 * Contract for applying patches that have already been downloaded: a caller checks a game with
 * CheckUpdateAsync, passes the returned descriptor to InstallAsync when an update is needed, and
 * follows the work through the ProgressChanged and Completed events.
 */
using System.Threading.Tasks;
using WebSrv.Entities;

namespace Quariro.Thrid.Game.Download;

/// <summary>
/// 补丁器安装器：负责把已经下载完成的补丁应用到对应目标位置。
/// </summary>
public interface IPatchInstaller
{
    string Id();

    /// <summary>
    /// 异步检查更新：返回检查出来的补丁描述与是否需要更新。
    /// needUpdate is returned together with the descriptor, so a single call gives both the patch
    /// and whether it counts as new.
    /// </summary>
    Task<(PatchDescriptor descriptor, bool needUpdate)> CheckUpdateAsync(NetGame game);
    /// <summary>
    /// 异步执行安装
    /// </summary>
    Task InstallAsync(PatchDescriptor descriptor);

    /// <summary>
    /// 安装进度改变
    /// </summary>
    event EventHandler<InstallProgressChangedEventArgs>? ProgressChanged;

    /// <summary>
    /// 安装完成
    /// </summary>
    event EventHandler<TaskCompletedEventArgs>? Completed;
}
