using System.Security.Cryptography;
using Quariro.Thrid.Game.Download;
using Quariro.Thrid.State;

namespace Quariro.Tests.Thrid;

public class PatchDownloadTests
{
    private static (LoopbackFileServer server, byte[] body, string cache) Serve()
    {
        var server = new LoopbackFileServer();
        var body = RandomNumberGenerator.GetBytes(300_000);
        server.Files["patch.7z"] = body;
        return (server, body, Path.Combine(Directory.CreateTempSubdirectory().FullName, "cache", "patch.7z"));
    }

    [Fact]
    public async Task Download_shows_progress_rows_and_a_cached_file_is_not_fetched_again()
    {
        var (server, body, cache) = Serve();
        using var owned = server;
        var state = new LaunchStateService(Guid.NewGuid().ToString(), "acc", "g1");
        var descriptor = new PatchDescriptor("p1", [new FileMeta(server.Url("patch.7z"), cache, Convert.ToHexString(MD5.HashData(body)))]);
        var downloader = new DefaultPatchDownloader();
        state.Subscribe(downloader);

        await downloader.DownloadAsync(descriptor);

        Assert.Equal(body, File.ReadAllBytes(cache));
        var row = Assert.Single(state.Tasks);
        Assert.Equal(("p1", LaunchTaskType.Download, "Downloaded", 100d), (row.Name, row.Type, row.Status, row.Progress));
        Assert.Equal(body.Length, Assert.Single(downloader.List).TotalBytes);

        var again = new DefaultPatchDownloader();
        var completed = 0;
        again.Completed += (_, e) => completed += e.Success ? 1 : 0;
        await again.DownloadAsync(descriptor);
        Assert.Equal(1, server.Hits);
        Assert.Equal(1, completed);
        Assert.Equal(DownloadStatus.Completed, Assert.Single(again.List).Status);
    }

    [Fact]
    public async Task Wrong_md5_deletes_the_file_and_fails()
    {
        var (server, _, cache) = Serve();
        using var owned = server;
        var state = new LaunchStateService(Guid.NewGuid().ToString(), "acc", "g1");
        var downloader = new DefaultPatchDownloader();
        state.Subscribe(downloader);

        await Assert.ThrowsAsync<InvalidDataException>(() => downloader.DownloadAsync(
            new PatchDescriptor("p1", [new FileMeta(server.Url("patch.7z"), cache, new string('0', 32))])));

        Assert.False(File.Exists(cache));
        Assert.Equal(DownloadStatus.Failed, Assert.Single(downloader.List).Status);
        Assert.Equal("Failed", Assert.Single(state.Tasks).Status);
    }
}
