using System;
using System.Collections.Generic;

namespace Quariro.Thrid.Game.Download;

/// <summary>
/// Read-only view of the downloads. ListChanged covers structural changes only, so progress within
/// an item is not signalled here.
/// </summary>
public interface IDownloadListMonitor
{
    IReadOnlyList<DownloadItem> List { get; }

    // 列表结构变化事件：新增/移除
    event EventHandler ListChanged;
}
