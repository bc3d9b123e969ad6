using System.Net;
using System.Net.Sockets;
using System.Text;
using Quariro.Common.Util;

namespace Quariro.Tests.Thrid;

/// <summary>
/// Set-up shared by the launch tests (the base folder is TestBasePath's): polling, and the game
/// client stand-in placed as the runtime's java.
/// </summary>
internal static class ThridTestEnv
{
    /// <summary>Copies the stand-in's build output (referenced by this project) into runtime/bin.</summary>
    public static void PlaceJavaRuntime()
    {
        var bin = Path.Combine(EnvironmentHelper.GamesRuntimePath, "bin");
        Directory.CreateDirectory(bin);
        foreach (var name in new[] { OperatingSystem.IsWindows() ? "java.exe" : "java", "java.dll", "java.runtimeconfig.json", "java.deps.json" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, name), Path.Combine(bin, name), true);
    }

    public static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition());
    }
}

/// <summary>A loopback HTTP/1.1 server on port 0 that serves Files by path and counts requests.</summary>
internal sealed class LoopbackFileServer : IDisposable
{
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private int _hits;

    public LoopbackFileServer()
    {
        _listener.Start();
        _ = AcceptLoopAsync();
    }

    public Dictionary<string, byte[]> Files { get; } = new();
    public int Hits => _hits;

    public string Url(string path) => $"http://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}/{path}";

    private async Task AcceptLoopAsync()
    {
        while (true)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch { return; }
            _ = Task.Run(async () =>
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, leaveOpen: true);
                    var path = (await reader.ReadLineAsync())!.Split(' ')[1].TrimStart('/');
                    while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                    Interlocked.Increment(ref _hits);
                    var found = Files.TryGetValue(path, out var body);
                    body ??= [];
                    var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
                    await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
                    await stream.WriteAsync(body);
                }
            });
        }
    }

    public void Dispose() => _listener.Stop();
}
