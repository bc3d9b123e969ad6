/*
 * Launches one role of a game as the role's LaunchConfig.Mode says. The proxy modes start a
 * CSProxyServer on loopback for the game's server addresses (or the role's debug servers) and put
 * it into the state's ProxyServers; with the role's SOCKS5 settings enabled, the proxy reaches the
 * server through that SOCKS5 server. The client modes download the game's client patch with
 * DefaultPatchDownloader, install it with ClientPatchInstaller (both followed in the state's
 * Tasks), then start the game client with Java from the runtime folder, pointed at the proxy or
 * straight at the server, and register it with SetClientProcess. When the game exits, the
 * result's ProcessExitCleanupTask removes the process and stops the proxy this launch started.
 * The caller passes the game, its download entities and its server addresses as the web API
 * gives them.
 */
using System.Diagnostics;
using System.Text.Json;
using Quariro.Common.Util;
using Quariro.Game.Proxy;
using Quariro.Thrid.Game.Download;
using Quariro.Thrid.State;
using WebSrv.Entities;

namespace Quariro.Thrid.Game;

public static class RoleLauncher
{
    public static async Task<LaunchResult> LaunchAsync(
        LaunchStateService state,
        string roleName,
        NetGame game,
        IReadOnlyList<ItemDownloadEntity> downloads,
        List<(string addr, ushort port)> serverAddresses,
        IProgress<LaunchProgressUpdate>? progress = null)
    {
        var cfg = state.Config.LaunchCfg ?? LaunchConfig.Default;
        void Log(string message) => state.AppendRoleLog(roleName, $"[{DateTime.Now:HH:mm:ss}] {message}");

        CSProxyServer? proxy = null;
        try
        {
            Log($"启动角色 {roleName}，模式 {cfg.Mode}");
            var (serverIP, serverPort) = serverAddresses[0];
            if (cfg.Mode != LaunchMode.ClientOnly)
            {
                // A proxy left from an earlier launch of the role is replaced.
                await state.StopProxyServerAsync(roleName);
                var socks = state.GetSocksConfig(roleName);
                proxy = new CSProxyServer
                {
                    ProxyServerIP = "127.0.0.1",
                    PlayerName = roleName,
                    SocksHost = socks.Enabled ? socks.SocksHost : null,
                    SocksPort = socks.SocksPort,
                    SocksUser = socks.SocksUser,
                    SocksPass = socks.SocksPass,
                };
                if (socks.Enabled)
                    Log($"经 SOCKS5 代理 {socks.SocksHost}:{socks.SocksPort}");
                state.ProxyServers[roleName] = proxy;
                state.UpdateProxyServerDebugConfig(roleName, state.GetProxyDebugConfig(roleName), serverIP, serverPort, serverAddresses);
                proxy.Start();
                Log($"代理已启动 {proxy.ProxyServerIP}:{proxy.ProxyServerPort} -> {proxy.ServerIP}:{proxy.ServerPort}");
                if (cfg.Mode == LaunchMode.ProxyOnly)
                {
                    LaunchProgressUpdate.ReportSafely(progress, new LaunchProgressUpdate($"代理已启动 {proxy.ProxyServerIP}:{proxy.ProxyServerPort}", 100));
                    return new LaunchResult { Success = true, ProxyInstance = proxy };
                }
            }

            await InstallClientAsync(state, game, downloads, progress, Log);

            var process = StartClient(state, roleName, game, cfg.MemoryMB,
                proxy is null ? serverIP : proxy.ProxyServerIP,
                proxy is null ? serverPort : proxy.ProxyServerPort);
            state.SetClientProcess(roleName, process);
            Log($"游戏已启动，进程 {process.Id}");
            LaunchProgressUpdate.ReportSafely(progress, new LaunchProgressUpdate("游戏已启动", 100));

            var ownedProxy = proxy;
            var cleanup = Task.Run(async () =>
            {
                await process.WaitForExitAsync();
                Log($"游戏进程 {process.Id} 已退出，退出码 {process.ExitCode}");
                state.RemoveClientProcess(roleName, process);
                if (ownedProxy is not null)
                    await state.StopProxyServerAsync(roleName, ownedProxy);
            });
            return new LaunchResult
            {
                Success = true,
                ProcessId = process.Id,
                ProxyInstance = proxy,
                ProcessInstance = process,
                ProcessExitCleanupTask = cleanup,
            };
        }
        catch (Exception ex)
        {
            Log($"启动失败: {ex.Message}");
            if (proxy is not null)
                await state.StopProxyServerAsync(roleName, proxy);
            return new LaunchResult { Success = false, ErrorMessage = ex.Message };
        }
    }

    private static async Task InstallClientAsync(
        LaunchStateService state,
        NetGame game,
        IReadOnlyList<ItemDownloadEntity> downloads,
        IProgress<LaunchProgressUpdate>? progress,
        Action<string> log)
    {
        var downloader = new DefaultPatchDownloader();
        var installer = new ClientPatchInstaller(downloads);
        // Download and install rows go into groups of their own: both are named by the patch id.
        state.Subscribe(downloader);
        state.Subscribe(installer: installer);
        try
        {
            LaunchProgressUpdate.ReportSafely(progress, new LaunchProgressUpdate("正在检查客户端"));
            var (descriptor, needUpdate) = await installer.CheckUpdateAsync(game);
            if (!needUpdate)
            {
                log("客户端已是最新");
                return;
            }

            downloader.DownloadListChanged += (_, e) => LaunchProgressUpdate.ReportSafely(
                progress, LaunchProgressUpdate.FromDownloadItems(e.Items, descriptor.Files.Count));
            log($"正在下载客户端 ({descriptor.Files.Count} 个文件)");
            await downloader.DownloadAsync(descriptor);
            log("正在安装客户端");
            LaunchProgressUpdate.ReportSafely(progress, new LaunchProgressUpdate("正在安装客户端"));
            await installer.InstallAsync(descriptor);
        }
        finally
        {
            state.Unsubscribe(downloader, installer);
        }
    }

    /// <summary>
    /// Starts Java from the runtime folder as the client's version file asks (main class), with
    /// -Xmx from the launch settings and the address the client is to join.
    /// </summary>
    private static Process StartClient(LaunchStateService state, string roleName, NetGame game, int memoryMB, string host, int port)
    {
        var gameDir = Path.Combine(EnvironmentHelper.GamePath(game.EntityID!), ".minecraft");
        var versionFile = Directory.Exists(Path.Combine(gameDir, "versions"))
            ? Directory.EnumerateFiles(Path.Combine(gameDir, "versions"), "*.json", SearchOption.AllDirectories).FirstOrDefault()
            : null;
        if (versionFile is null)
            throw new FileNotFoundException("客户端缺少版本文件 (versions/*/*.json)", gameDir);
        using var version = JsonDocument.Parse(File.ReadAllText(versionFile));
        var mainClass = version.RootElement.GetProperty("mainClass").GetString()!;
        var classpath = new[] { "libraries", "versions" }
            .Select(d => Path.Combine(gameDir, d))
            .Where(Directory.Exists)
            .SelectMany(d => Directory.EnumerateFiles(d, "*.jar", SearchOption.AllDirectories))
            .Order(StringComparer.Ordinal);

        var java = Path.Combine(EnvironmentHelper.GamesRuntimePath, "bin", OperatingSystem.IsWindows() ? "java.exe" : "java");
        var start = new ProcessStartInfo(java)
        {
            WorkingDirectory = gameDir,
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        foreach (var arg in (string[])[
                     $"-Xmx{memoryMB}M", "-cp", string.Join(Path.PathSeparator, classpath), mainClass,
                     "--username", roleName, "--version", Path.GetFileNameWithoutExtension(versionFile),
                     "--gameDir", gameDir, "--server", host, "--port", port.ToString()])
            start.ArgumentList.Add(arg);

        var process = new Process { StartInfo = start };
        process.OutputDataReceived += (_, e) => { if (e.Data is not null) state.AppendRoleLog(roleName, e.Data, includeShared: false); };
        process.ErrorDataReceived += (_, e) => { if (e.Data is not null) state.AppendRoleLog(roleName, e.Data, includeShared: false); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }
}
