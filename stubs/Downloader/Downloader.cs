/*
 * Stand-in for the Downloader NuGet package (not served here). It holds only the members
 * DefaultPatchDownloader calls: DownloadBuilder builds a download of one URL into one file, and
 * StartAsync fetches it over HTTP with HttpClient, raising DownloadProgressChanged as bytes
 * arrive. The chunk settings of DownloadConfiguration are accepted, but the file is fetched as
 * one stream.
 */
using System.Diagnostics;

namespace Downloader;

public class DownloadConfiguration
{
    public bool ParallelDownload { get; set; }
    public int ChunkCount { get; set; } = 1;
    public bool CheckDiskSizeBeforeDownload { get; set; } = true;
}

public class DownloadProgressChangedEventArgs : EventArgs
{
    public long ReceivedBytesSize { get; init; }
    /// <summary>0 while the server sends no Content-Length.</summary>
    public long TotalBytesToReceive { get; init; }
    public double BytesPerSecondSpeed { get; init; }
}

public interface IDownload
{
    event EventHandler<DownloadProgressChangedEventArgs>? DownloadProgressChanged;
    Task StartAsync(CancellationToken cancellationToken = default);
}

public sealed class DownloadBuilder
{
    private string? _url;
    private string? _path;
    private DownloadConfiguration _config = new();

    public static DownloadBuilder New() => new();

    public DownloadBuilder WithUrl(string url) { _url = url; return this; }

    public DownloadBuilder WithFileLocation(string path) { _path = path; return this; }

    public DownloadBuilder WithConfiguration(DownloadConfiguration config) { _config = config; return this; }

    public IDownload Build() => new Download(
        _url ?? throw new InvalidOperationException("URL is not set"),
        _path ?? throw new InvalidOperationException("file location is not set"));

    private sealed class Download(string url, string path) : IDownload
    {
        private static readonly HttpClient Http = new();

        public event EventHandler<DownloadProgressChangedEventArgs>? DownloadProgressChanged;

        public async Task StartAsync(CancellationToken cancellationToken = default)
        {
            using var response = await Http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            response.EnsureSuccessStatusCode();
            long total = response.Content.Headers.ContentLength ?? 0;
            await using var input = await response.Content.ReadAsStreamAsync(cancellationToken);
            await using var output = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);

            var buffer = new byte[81920];
            var watch = Stopwatch.StartNew();
            long received = 0, lastReport = -1;
            int read;
            while ((read = await input.ReadAsync(buffer, cancellationToken)) > 0)
            {
                await output.WriteAsync(buffer.AsMemory(0, read), cancellationToken);
                received += read;
                // At most about ten events a second, plus the last one below.
                if (watch.ElapsedMilliseconds - lastReport >= 100)
                {
                    lastReport = watch.ElapsedMilliseconds;
                    Report(received, total, watch);
                }
            }
            Report(received, total > 0 ? total : received, watch);
        }

        private void Report(long received, long total, Stopwatch watch)
        {
            var seconds = watch.Elapsed.TotalSeconds;
            DownloadProgressChanged?.Invoke(this, new DownloadProgressChangedEventArgs
            {
                ReceivedBytesSize = received,
                TotalBytesToReceive = total,
                BytesPerSecondSpeed = seconds > 0 ? received / seconds : 0,
            });
        }
    }
}
