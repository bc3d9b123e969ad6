/*
 * Installs the client patch of one game: the archives of the game's download components for the
 * game's version are extracted into EnvironmentHelper.GamePath(gameId). NetGameConfig keeps the
 * MD5s of the installed patch in GameDataMD5, so CheckUpdateAsync reports no update while they
 * match and the game folder exists.
 */
using Quariro.Common.Ext;
using Quariro.Common.Util;
using Quariro.Thrid.Game.Config;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Archives.Zip;
using WebSrv.Entities;

namespace Quariro.Thrid.Game.Download;

public sealed class ClientPatchInstaller(IReadOnlyList<ItemDownloadEntity> downloads) : IPatchInstaller
{
    private string _gameId = string.Empty;

    /// <summary>
    /// The game id, which is also the descriptor id, so LaunchStateService finds the install row
    /// again on completion.
    /// </summary>
    public string Id() => _gameId;

    public event EventHandler<InstallProgressChangedEventArgs>? ProgressChanged;
    public event EventHandler<TaskCompletedEventArgs>? Completed;

    public Task<(PatchDescriptor descriptor, bool needUpdate)> CheckUpdateAsync(NetGame game)
    {
        _gameId = game.EntityID ?? string.Empty;
        // A component without a download for the game's version has nothing to install.
        var files = downloads.Select(d => new Component(d))
            .Where(c => c.DownInfos.ContainsKey(game.MCVersion))
            .Select(c =>
            {
                var sub = c.DownInfos[game.MCVersion];
                var name = Path.GetFileName(new Uri(sub.ResUrl!).LocalPath);
                return new FileMeta(sub.ResUrl!, Path.Combine(EnvironmentHelper.GamesPath, ".cache", c.ID, name), sub.ResMd5);
            })
            .ToList();
        var descriptor = new PatchDescriptor(_gameId, files);
        var needUpdate = !Directory.Exists(EnvironmentHelper.GamePath(_gameId))
                         || new NetGameConfig(_gameId).GameDataMD5 != JoinMd5(files);
        return Task.FromResult((descriptor, needUpdate));
    }

    public async Task InstallAsync(PatchDescriptor descriptor)
    {
        var gameDir = EnvironmentHelper.GamePath(descriptor.Id);
        try
        {
            ProgressChanged?.Invoke(this, new InstallProgressChangedEventArgs("正在安装客户端"));
            await Task.Run(() =>
            {
                foreach (var file in descriptor.Files)
                {
                    ProgressChanged?.Invoke(this, new InstallProgressChangedEventArgs($"正在解压 {Path.GetFileName(file.CachePath)}"));
                    using var archive = ArchiveFactory.Open(file.CachePath);
                    switch (archive)
                    {
                        case SevenZipArchive sevenZip: sevenZip.ExtractToDirectory(gameDir); break;
                        case ZipArchive zip: zip.ExtractToDirectory(gameDir); break;
                        case RarArchive rar: rar.ExtractToDirectory(gameDir); break;
                        default: throw new InvalidDataException($"不支持的补丁格式: {file.CachePath}");
                    }
                }
            });
            new NetGameConfig(descriptor.Id).GameDataMD5 = JoinMd5(descriptor.Files);
            Completed?.Invoke(this, new TaskCompletedEventArgs(true, null, descriptor));
        }
        catch (Exception ex)
        {
            Completed?.Invoke(this, new TaskCompletedEventArgs(false, ex, descriptor));
            throw;
        }
    }

    private static string JoinMd5(IEnumerable<FileMeta> files)
        => string.Join(",", files.Select(f => f.Md5?.ToLowerInvariant()));
}
