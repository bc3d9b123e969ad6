/*
 * Downloads every file of a patch descriptor into its cache path and tracks one progress item per
 * file, without writing into the game directory. DownloadAsync starts one task per file. Each task
 * either accepts a cached copy whose MD5 matches or joins a single shared download for that cache
 * path. Every item state change is made under the item's lock and is followed by a list-changed
 * event carrying a fresh snapshot. The patch-level Completed event fires only when no item of that
 * patch is left unfinished.
 */
namespace Quariro.Thrid.Game.Download;

using System.Collections.Concurrent;
using Common.Ext;
using Common.Util;

using Downloader;

/// <summary>
/// 仅下载（不写入游戏目录），适合 <see cref="IPatchInstaller"/> 再解压拷贝
/// </summary>
public sealed class DefaultPatchDownloader : IPatchDownloader
{
    /// <summary>
    /// Items are keyed by patch id and cache path, so the same path under two patch ids gives two
    /// items.
    /// </summary>
    private readonly record struct ItemKey(string PatchId, string Local);

    private readonly ConcurrentDictionary<ItemKey, Lazy<DownloadItem>> _items = new();
    // Lazy, so one path starts one download even when GetOrAdd runs its factory twice, and the
    // download starts only once its entry is stored, where its finally can remove it.
    private readonly ConcurrentDictionary<string, Lazy<Task>> _runningFileTasks =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Builds a new list on every read and forces each Lazy, so callers get a copy rather than a
    /// live view.
    /// </summary>
    public IReadOnlyList<DownloadItem> List =>
        _items.Values.Select(lazy => lazy.Value).ToList();

    public event EventHandler<DownloadListChangedEventArgs>? DownloadListChanged;
    public event EventHandler<TaskCompletedEventArgs>? Completed;

    public async Task DownloadAsync(PatchDescriptor descriptor)
    {
        // If any file task throws, WhenAll rethrows, and Completed is not raised for this call.
        await Task.WhenAll(descriptor.Files.Select(f => DownloadFileAsync(descriptor, f)));
        // 全部文件（含命中缓存的）完成后触发一次补丁级完成事件
        if (!_items.Values.Any(v => v.Value.PatchId == descriptor.Id &&
                                  v.Value.Status != DownloadStatus.Completed))
        {
            // With an empty file list no item matches the check, so Completed is raised at once.
            Completed?.Invoke(this, new TaskCompletedEventArgs(true,null,descriptor));
        }
    }

    private async Task DownloadFileAsync(PatchDescriptor descriptor, FileMeta file)
    {
        var key = new ItemKey(descriptor.Id, file.CachePath);
        var lazy = _items.GetOrAdd(key, _ => new Lazy<DownloadItem>(() => new DownloadItem
        {
            PatchId = descriptor.Id,
            LocalPath = file.CachePath,
            Url = file.Url
        }));
        var item = lazy.Value;

        // ---------- 1. 命中缓存：文件已在、MD5 一致 ⇒ 视为完成 ----------
        if (File.Exists(file.CachePath)
            && !string.IsNullOrWhiteSpace(file.Md5)
            && HashHelper.ComputeMd5FromFile(file.CachePath)
                          .ToHex(true)
                          .Equals(file.Md5, StringComparison.OrdinalIgnoreCase))
        {
            // 仅打一条事件，让外部统计 / 完成检查仍能生效
            lock (item.SyncRoot)
            {
                item.MarkCompleted();
                // Passing TotalBytes as both the received and the total count makes the item read
                // as fully downloaded.
                item.UpdateProgress( // => 1
                    bytes: item.TotalBytes,
                    totalBytes:item.TotalBytes,
                    bps:0);
            }

            RaiseListChanged();
            return;
        }

        // ---------- 2. 真正下载 ----------
        FileHelper.SafeCreateDirForFile(file.CachePath);

        // A second caller for the same path, ignoring case, awaits the running task and gets its
        // exception. StartDownloadAsync's finally removes the entry, so a later call can start the
        // download again.
        await _runningFileTasks.GetOrAdd(file.CachePath, _ => new Lazy<Task>(() => StartDownloadAsync(item, file))).Value;
    }

    private async Task StartDownloadAsync(DownloadItem item, FileMeta file)
    {
        try
        {
            FileHelper.SafeCreateDirForFile(file.CachePath);

            // The file is fetched in eight parallel chunks, and free disk space is not checked
            // first.
            var cfg = new DownloadConfiguration
            {
                ParallelDownload = true,
                ChunkCount = 8,
                CheckDiskSizeBeforeDownload = false
            };

            var dl = DownloadBuilder.New()
                .WithUrl(file.Url)
                .WithFileLocation(file.CachePath)
                .WithConfiguration(cfg)
                .Build();

            lock (item.SyncRoot)
            {
                item.MarkDownloading();
            }

            RaiseListChanged();

            // The handler may run on the downloader's own threads, which is why the update takes
            // the item lock.
            dl.DownloadProgressChanged += (_, e) =>
            {
                lock (item.SyncRoot)
                {
                    item.UpdateProgress(e.ReceivedBytesSize,e.TotalBytesToReceive,(long)e.BytesPerSecondSpeed);
                }

                RaiseListChanged();
            };

            await dl.StartAsync();

            // The hash is checked only when an MD5 is given. A mismatch deletes the file so a
            // later call cannot take it as cached, and the throw sends control to the catch, which
            // marks the item failed.
            if (!string.IsNullOrWhiteSpace(file.Md5)
                && !HashHelper.ComputeMd5FromFile(file.CachePath)
                              .ToHex(true)
                              .Equals(file.Md5, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(file.CachePath);
                throw new InvalidDataException($"MD5 mismatch for downloaded file: {file.CachePath}");
            }

            lock (item.SyncRoot)
            {
                item.MarkCompleted();
            }

            RaiseListChanged();
        }
        catch (Exception)
        {
            lock (item.SyncRoot)
            {
                item.MarkFailed();
            }

            RaiseListChanged();
            // The rethrow lets every awaiting caller see the failure.
            throw;
        }
        finally
        {
            _runningFileTasks.TryRemove(file.CachePath, out _);
        }
    }

    private void RaiseListChanged()
    {
        // The snapshot is taken outside any item lock, so handlers get their own list.
        var snapshot = List;
        DownloadListChanged?.Invoke(this, new DownloadListChangedEventArgs(snapshot));
    }
}
