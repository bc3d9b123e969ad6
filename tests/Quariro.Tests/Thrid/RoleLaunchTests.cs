using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using Quariro.Common.Util;
using Quariro.Game.Proxy;
using Quariro.Stubs;
using Quariro.Thrid.Game;
using Quariro.Thrid.State;
using WebSrv.Entities;

namespace Quariro.Tests.Thrid;

/// <summary>
/// Launches roles end to end: the client patch comes from a loopback file server, the game server
/// is a TCP listener, and the game client is the stand-in placed as the runtime's java.
/// </summary>
public sealed class RoleLaunchTests : IDisposable
{
    private readonly LoopbackFileServer _files = new();
    private readonly TcpListener _gameServer = new(IPAddress.Loopback, 0);
    private readonly NetGame _game = new() { EntityID = Guid.NewGuid().ToString("N"), MCVersion = EGameVersion.V_1_20 };
    private readonly List<ItemDownloadEntity> _downloads;
    private readonly ConcurrentQueue<LaunchProgressUpdate> _updates = new();

    public RoleLaunchTests()
    {
        ThridTestEnv.PlaceJavaRuntime();
        _gameServer.Start();

        var zip = new MemoryStream();
        using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            foreach (var (name, text) in new[] { (".minecraft/versions/v20/v20.json", """{"mainClass":"client.Main"}"""), (".minecraft/versions/v20/v20.jar", "jar"), (".minecraft/libraries/lib.jar", "lib") })
            {
                using var writer = new StreamWriter(archive.CreateEntry(name).Open());
                writer.Write(text);
            }
        }
        _files.Files["client.zip"] = zip.ToArray();
        _downloads =
        [
            new ItemDownloadEntity
            {
                ItemID = _game.EntityID, MasterType = EItemMasterType.GAME_CLIENT,
                SubEntities = [new ItemDownloadSubEntity { GameVerison = EGameVersion.V_1_20, ResUrl = _files.Url("client.zip"), ResMd5 = Convert.ToHexString(MD5.HashData(zip.ToArray())) }],
            },
        ];
    }

    private int ServerPort => ((IPEndPoint)_gameServer.LocalEndpoint).Port;

    private LaunchStateService State(LaunchMode mode)
    {
        var state = LaunchStateFactory.Get(Guid.NewGuid().ToString(), "acc", _game.EntityID!);
        state.Config.LaunchCfg = new LaunchConfig { Mode = mode, MemoryMB = 1024 };
        return state;
    }

    private Task<LaunchResult> Launch(LaunchStateService state, params (string, ushort)[] addresses)
        => RoleLauncher.LaunchAsync(state, "Alice", _game, _downloads,
            addresses.Length > 0 ? [.. addresses] : [("127.0.0.1", (ushort)ServerPort)], new Collect(_updates));

    private async Task AssertServerJoined()
    {
        using var joined = await _gameServer.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(20));
    }

    [Fact]
    public async Task ProxyOnly_lists_a_running_proxy_to_the_role_debug_server()
    {
        var state = State(LaunchMode.ProxyOnly);
        state.SaveProxyDebugConfig("Alice", new LaunchProxyDebugConfig { Enabled = true, CustomServers = [new ServerAddressEntry { Host = "127.0.0.1", Port = ServerPort }] });

        // The game's own address is closed; the debug server is the one used.
        var result = await Launch(state, ("127.0.0.1", 1));

        Assert.True(result.Success, result.ErrorMessage);
        var proxy = Assert.Single(state.GetProxyServers());
        Assert.Same(proxy, result.ProxyInstance);
        Assert.True(proxy.Running);
        Assert.Null(result.ProcessInstance);
        Assert.Equal(0, _files.Hits);
        Assert.Contains(_updates, u => u.Percent == 100 && u.Message.Contains($":{proxy.ProxyServerPort}"));
        using var client = new TcpClient();
        await client.ConnectAsync(proxy.ProxyServerIP, proxy.ProxyServerPort);
        await AssertServerJoined();
        await state.StopProxyServerAsync();
    }

    [Fact]
    public async Task ProxyOnly_reaches_the_server_through_the_role_SOCKS5_server_and_not_with_a_wrong_password()
    {
        await using var stubs = await StubServer.StartAsync("--Socks:User=u", "--Socks:Password=p");
        var state = State(LaunchMode.ProxyOnly);
        async Task<TcpClient> ConnectThroughProxy(string password)
        {
            state.SaveSocksConfig("Alice", new LaunchSocksConfig { Enabled = true, SocksHost = "127.0.0.1", SocksPort = stubs.SocksPort, SocksUser = "u", SocksPass = password });
            var proxy = (CSProxyServer)(await Launch(state)).ProxyInstance!;
            var client = new TcpClient();
            await client.ConnectAsync(proxy.ProxyServerIP, proxy.ProxyServerPort);
            return client;
        }

        using var client = await ConnectThroughProxy("p");
        using var server = await _gameServer.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(20));
        var bytes = new byte[2];
        await client.GetStream().WriteAsync("hi"u8.ToArray());
        await server.GetStream().ReadExactlyAsync(bytes);
        await server.GetStream().WriteAsync(bytes);
        await client.GetStream().ReadExactlyAsync(bytes);
        Assert.Equal("hi"u8.ToArray(), bytes);
        Assert.Contains(state.GetRoleLog("Alice").GetLatest(200), l => l.Contains($"经 SOCKS5 代理 127.0.0.1:{stubs.SocksPort}"));

        // The stand-in refuses the password: the proxy closes the connection, the server sees none.
        using var refused = await ConnectThroughProxy("wrong");
        Assert.Equal(0, await refused.GetStream().ReadAsync(bytes).AsTask().WaitAsync(TimeSpan.FromSeconds(20)));
        Assert.False(_gameServer.Pending());
        await state.StopProxyServerAsync();
    }

    [Fact]
    public async Task ProxyAndClient_installs_and_registers_the_game_until_it_exits()
    {
        var state = State(LaunchMode.ProxyAndClient);

        var result = await Launch(state);

        Assert.True(result.Success, result.ErrorMessage);
        var process = result.ProcessInstance!;
        var proxy = (CSProxyServer)result.ProxyInstance!;
        Assert.Equal(process.Id, result.ProcessId);
        Assert.Same(process, state.GetGameProcess("Alice"));
        Assert.Same(proxy, state.GetProxyServer("Alice"));
        Assert.True(File.Exists(Path.Combine(EnvironmentHelper.GamePath(_game.EntityID!), ".minecraft", "libraries", "lib.jar")));
        Assert.Contains(state.Tasks, t => t.Type == LaunchTaskType.Download && t.Status == "Downloaded");
        Assert.Contains(state.Tasks, t => t.Type == LaunchTaskType.Install && t.Status == "Installed");
        Assert.Contains(_updates, u => u.Percent == 100 && u.TotalBytes == _files.Files["client.zip"].Length);

        // The stand-in joins the game server through the proxy, with the memory setting.
        await AssertServerJoined();
        await ThridTestEnv.Until(() => state.GetRoleLog("Alice").GetLatest(200).Any(l => l.Contains($"connected to 127.0.0.1:{proxy.ProxyServerPort}")));
        Assert.Contains(state.GetRoleLog("Alice").GetLatest(200), l => l.Contains("-Xmx1024M") && l.Contains("client.Main"));

        process.Kill();
        await result.ProcessExitCleanupTask!.WaitAsync(TimeSpan.FromSeconds(20));
        Assert.Null(state.GetGameProcess("Alice"));
        Assert.Empty(state.GetProxyServers());
        Assert.False(proxy.Running);
    }

    [Fact]
    public async Task ClientOnly_joins_the_server_directly_and_does_not_install_twice()
    {
        var state = State(LaunchMode.ClientOnly);

        foreach (var _ in new[] { 1, 2 })
        {
            var result = await Launch(state);
            Assert.True(result.Success, result.ErrorMessage);
            Assert.Null(result.ProxyInstance);
            Assert.Empty(state.GetProxyServers());
            await AssertServerJoined();
            result.ProcessInstance!.Kill();
            await result.ProcessExitCleanupTask!.WaitAsync(TimeSpan.FromSeconds(20));
        }

        Assert.Equal(1, _files.Hits);
        Assert.Contains(state.GetRoleLog("Alice").GetLatest(200), l => l.Contains("客户端已是最新"));
    }

    [Fact]
    public async Task A_failed_download_fails_the_launch_and_stops_its_proxy()
    {
        var state = State(LaunchMode.ProxyAndClient);
        _files.Files.Clear();

        var result = await Launch(state);

        Assert.False(result.Success);
        Assert.NotNull(result.ErrorMessage);
        Assert.Empty(state.GetProxyServers());
        Assert.Empty(state.ClientProcesses);
    }

    public void Dispose()
    {
        _files.Dispose();
        _gameServer.Stop();
    }

    private sealed class Collect(ConcurrentQueue<LaunchProgressUpdate> updates) : IProgress<LaunchProgressUpdate>
    {
        public void Report(LaunchProgressUpdate value) => updates.Enqueue(value);
    }
}
