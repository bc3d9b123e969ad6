/*
 * Tracks, for one user, game account and game, everything a launch needs per role name: the game
 * Process and its loopback transport endpoint, the proxy server, a LogRingBuffer per role next to
 * a shared log list, and per-role settings read from and written back to LaunchCache. Download and
 * install progress arrives as events from IPatchDownloader and IPatchInstaller. The handlers turn
 * it into LaunchTask rows grouped by a correlation Guid, which the UI watches through Tasks and
 * TasksChanged. One private lock serialises the task list, the shared log, the subscriptions and
 * every update that must change the process and endpoint maps together. Stop and remove calls can
 * name the exact process, process id or proxy they expect, so a caller holding an older instance
 * does not tear down a newer one registered under the same role.
 */
using Quariro.Thrid.Game.Download;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;

namespace Quariro.Thrid.State;

public sealed class LaunchStateService
{
    /// <summary>
    /// Guards _tasks, _logs and the subscription maps. It also makes check-then-write steps on the
    /// concurrent maps atomic as a group, such as swapping a process together with its endpoint.
    /// </summary>
    private readonly object _lock = new();
    private readonly ObservableCollection<LaunchTask> _tasks = [];
    private readonly List<string> _logs = [];
    /// <summary>
    /// Keyed by role name with ordinal comparison, so names that differ only in case are separate
    /// roles.
    /// </summary>
    private readonly ConcurrentDictionary<string, Process> _clientProcesses = new(StringComparer.Ordinal);
    /// <summary>
    /// Each endpoint records the ProcessId it belongs to. The removal paths compare that id, so an
    /// endpoint of a newer process is left in place.
    /// </summary>
    private readonly ConcurrentDictionary<string, NativeTransportEndpointInfo> _nativeTransportEndpoints = new(StringComparer.Ordinal);

    /// <summary>
    /// Read-only wrapper over _tasks that relays every change of _tasks, so consumers see updates
    /// but cannot add or remove rows.
    /// </summary>
    private readonly ReadOnlyObservableCollection<LaunchTask> _taskView;

    public ReadOnlyObservableCollection<LaunchTask> Tasks => _taskView;

    /// <summary>
    /// 全局日志快照（只读，内部维护 List）。
    /// </summary>
    public IReadOnlyList<string> Logs
    {
        get
        {
            // Returns a fresh array on every read, so callers can enumerate it while other threads
            // keep appending.
            return GetSharedLogsSnapshot();
        }
    }

    /// <summary>
    /// 暴露集合变化事件，允许 ViewModel 订阅以自动刷新 UI。
    /// 订阅/取消订阅以委托到内部可读集合的 NotifyCollectionChanged 事件。
    /// </summary>
    public event NotifyCollectionChangedEventHandler TasksChanged
    {
        // Handlers attach to the wrapper, which raises CollectionChanged when _tasks changes. The
        // patch event handlers change _tasks inside _lock, so these handlers run on that event's
        // thread while the lock is held.
        add => ((INotifyCollectionChanged)_taskView).CollectionChanged += value;
        remove => ((INotifyCollectionChanged)_taskView).CollectionChanged -= value;
    }

    /// <summary>
    /// Read once from LaunchGlobalCache.Default at construction; the proxy agent methods below read
    /// and write its ProxyAgent.
    /// </summary>
    public LaunchGlobalCache GlobalConfig { get; } = LaunchGlobalCache.Default;
    public LaunchCache Config { get; }
    public string QuariroUserId { get; }
    public string GameUserId { get; }
    public string GameId { get; }

    public IReadOnlyDictionary<string, Process> ClientProcesses => _clientProcesses;

    public IReadOnlyDictionary<string, NativeTransportEndpointInfo> NativeTransportEndpoints => _nativeTransportEndpoints;

    //角色代理服务器字典 - 角色名+区服 => 代理服务器实例
    public ConcurrentDictionary<string, Quariro.Game.Proxy.CSProxyServer> ProxyServers { get; } = new(StringComparer.Ordinal);

    // 角色日志字典 - 角色名+区服 => 日志
    public ConcurrentDictionary<string, LogRingBuffer> RoleLogs { get; } = new(StringComparer.Ordinal);
    /// <summary>
    /// Keep the exact delegates added to each downloader or installer. Lambdas that capture a
    /// correlation id can only be detached with the same instances.
    /// </summary>
    private readonly Dictionary<IPatchDownloader, DownloaderSubscription> _downloaderSubscriptions = new();
    private readonly Dictionary<IPatchInstaller, InstallerSubscription> _installerSubscriptions = new();

    public LaunchStateService(string userId, string gameUserId, string gameId)
    {
        QuariroUserId = userId;
        GameUserId = gameUserId;
        GameId = gameId;
        _taskView = new ReadOnlyObservableCollection<LaunchTask>(_tasks);
        Config = new LaunchCache(userId, gameUserId, gameId);
    }

    /// <summary>
    /// 获取或创建角色日志环形缓冲区。
    /// </summary>
    public LogRingBuffer GetRoleLog(string roleName)
    {
        lock (_lock)
        {
            // The lookup and insert run under _lock, as in AppendRoleLog, so two threads asking
            // for a new role share one buffer instead of each creating one.
            if (!RoleLogs.TryGetValue(roleName, out var buffer))
            {
                buffer = new LogRingBuffer(200);
                RoleLogs[roleName] = buffer;
            }
            return buffer;
        }
    }

    /// <summary>
    /// 获取指定角色的SOCKS5配置，不存在则返回默认值
    /// </summary>
    public LaunchSocksConfig GetSocksConfig(string roleName)
    {
        // A role with no stored entry gets a new default object that is not saved; changes to it
        // persist only after SaveSocksConfig.
        Config.SocksCfg.TryGetValue(roleName, out var config);
        return config ?? new LaunchSocksConfig();
    }

    public LaunchGlobalProxyAgentConfig GetGlobalProxyAgentConfig()
    {
        return NormalizeGlobalProxyAgentConfig(GlobalConfig.ProxyAgent);
    }

    public void SaveGlobalProxyAgentConfig(LaunchGlobalProxyAgentConfig cfg)
    {
        GlobalConfig.ProxyAgent = NormalizeGlobalProxyAgentConfig(cfg);
    }

    /// <summary>
    /// 获取指定角色的协议插件配置，不存在则返回默认值
    /// </summary>
    public LaunchProxyPluginConfig GetProxyPluginConfig(string roleName)
    {
        Config.ProxyPluginCfg.TryGetValue(roleName, out var config);
        config ??= new LaunchProxyPluginConfig();
        // Filled in so callers can use DisabledPluginKeys without a null check; the default set
        // compares keys ordinally.
        config.DisabledPluginKeys ??= new HashSet<string>(StringComparer.Ordinal);
        return config;
    }

    /// <summary>
    /// 获取指定角色的调试模式配置，不存在则返回默认值
    /// </summary>
    public LaunchProxyDebugConfig GetProxyDebugConfig(string roleName)
    {
        Config.ProxyDebugCfg.TryGetValue(roleName, out var config);
        config ??= new LaunchProxyDebugConfig();
        // Same null guard for CustomServers, whose Count and first element
        // UpdateProxyServerDebugConfig reads.
        config.CustomServers ??= new List<ServerAddressEntry>();
        return config;
    }

    /// <summary>
    /// 获取指定角色的协议配置，不存在则返回默认值
    /// </summary>
    public LaunchProxyProtocolConfig GetProxyProtocolConfig(string roleName)
    {
        Config.ProxyProtocolCfg.TryGetValue(roleName, out var config);
        return config ?? new LaunchProxyProtocolConfig();
    }

    /// <summary>
    /// 保存指定角色的SOCKS5配置
    /// </summary>
    public void SaveSocksConfig(string roleName, LaunchSocksConfig cfg)
    {
        var dict = Config.SocksCfg;
        dict[roleName] = cfg;
        // The dictionary is assigned back through the property rather than only changed in place,
        // so whatever the Config setter does on assignment also runs for this change. The three
        // Save methods below follow the same pattern.
        Config.SocksCfg = dict;
    }

    /// <summary>
    /// 保存指定角色的协议插件配置
    /// </summary>
    public void SaveProxyPluginConfig(string roleName, LaunchProxyPluginConfig cfg)
    {
        var dict = Config.ProxyPluginCfg;
        dict[roleName] = cfg;
        Config.ProxyPluginCfg = dict;
    }

    /// <summary>
    /// 保存指定角色的调试模式配置
    /// </summary>
    public void SaveProxyDebugConfig(string roleName, LaunchProxyDebugConfig cfg)
    {
        var dict = Config.ProxyDebugCfg;
        dict[roleName] = cfg;
        Config.ProxyDebugCfg = dict;
    }

    /// <summary>
    /// 保存指定角色的协议配置
    /// </summary>
    public void SaveProxyProtocolConfig(string roleName, LaunchProxyProtocolConfig cfg)
    {
        var dict = Config.ProxyProtocolCfg;
        dict[roleName] = cfg;
        Config.ProxyProtocolCfg = dict;
    }

    private static LaunchGlobalProxyAgentConfig NormalizeGlobalProxyAgentConfig(LaunchGlobalProxyAgentConfig? cfg)
    {
        cfg ??= new LaunchGlobalProxyAgentConfig();
        // Blank or whitespace hosts fall back to the loopback text; other hosts are trimmed. Ports
        // outside 1 to 65535 fall back to fixed defaults: a SOCKS port of 0 or 70000 becomes
        // 10980, an HTTP port of -1 becomes 10981, and 1080 stays 1080. The given object is
        // changed in place and returned.
        cfg.LocalAgentHost = string.IsNullOrWhiteSpace(cfg.LocalAgentHost) ? "127.0.0.1" : cfg.LocalAgentHost.Trim();
        cfg.LocalAgentSocksPort = cfg.LocalAgentSocksPort is > 0 and <= 65535 ? cfg.LocalAgentSocksPort : 10980;
        cfg.LocalAgentHttpPort = cfg.LocalAgentHttpPort is > 0 and <= 65535 ? cfg.LocalAgentHttpPort : 10981;
        cfg.LocalAgentExecutable ??= string.Empty;
        return cfg;
    }

    /// <summary>
    /// 更新指定角色代理服务器的调试模式配置
    /// </summary>
    /// <param name="roleName">角色名</param>
    /// <param name="debugCfg">调试模式配置</param>
    /// <param name="defaultServerIP">默认服务器IP（非调试模式下使用）</param>
    /// <param name="defaultServerPort">默认服务器端口（非调试模式下使用）</param>
    /// <param name="defaultAllAddresses">默认服务器地址列表（非调试模式下使用）</param>
    public void UpdateProxyServerDebugConfig(
        string roleName,
        LaunchProxyDebugConfig debugCfg,
        string? defaultServerIP,
        ushort defaultServerPort,
        List<(string addr, ushort port)>? defaultAllAddresses)
    {
        // Returns quietly when the role has no proxy, so settings can be saved before a proxy
        // exists.
        if (!ProxyServers.TryGetValue(roleName, out var proxyServer) || proxyServer is null)
            return;

        // 调试模式下使用自定义服务器，否则使用默认服务器
        string serverIP;
        int serverPort;
        List<(string addr, ushort port)> allAddrs;

        // Debug mode counts only when at least one custom server is listed; an enabled config with
        // an empty list uses the defaults. CustomServers must not be null, which
        // GetProxyDebugConfig ensures. Example: custom servers A:7000 then B:7001 give ServerIP A,
        // ServerPort 7000 and a two-entry source list.
        if (debugCfg.Enabled && debugCfg.CustomServers.Count > 0)
        {
            var first = debugCfg.CustomServers[0];
            serverIP = first.Host;
            serverPort = first.Port;
            allAddrs = debugCfg.CustomServers.Select(s => (s.Host, (ushort)s.Port)).ToList();
        }
        else
        {
            // In the default branch the arguments are passed on as given, including null.
            serverIP = defaultServerIP!;
            serverPort = defaultServerPort;
            allAddrs = defaultAllAddresses!;
        }

        proxyServer.ServerIP = serverIP;
        proxyServer.ServerPort = serverPort;
        proxyServer.SourceServerAddresses = allAddrs;
        // Points the proxy back at the first entry, so it starts from the head of the new list
        // instead of an index that belonged to the old one.
        proxyServer.CurrentSourceAddressIndex = 0;
        
        AppendSharedLog($"[调试模式] 服务器配置已更新: {serverIP}:{serverPort}");
    }

    /// <summary>
    /// 获取所有代理服务器实例
    /// </summary>
    public List<Quariro.Game.Proxy.CSProxyServer> GetProxyServers() => ProxyServers.Values.ToList();


    /// <summary>
    /// 根据角色名获取对应的代理服务器
    /// </summary>
    public Quariro.Game.Proxy.CSProxyServer? GetProxyServer(string roleName)
    {
        return ProxyServers.TryGetValue(roleName, out var server) ? server : null;
    }

    /// <summary>
    /// 停止并释放指定角色的代理服务器。
    /// </summary>
    public async Task StopProxyServerAsync(string roleName)
    {
        // The proxy is removed before it is stopped, so concurrent lookups no longer see it. Stop
        // and dispose errors are swallowed, and Dispose runs even when StopAsync throws.
        if (!ProxyServers.TryRemove(roleName, out var ps))
            return;

        try { await ps.StopAsync(); } catch { }
        finally
        {
            try { ps.Dispose(); } catch { }
        }
    }

    /// <summary>
    /// Stops and disposes the exact proxy server currently owned by the role.
    /// Returns false, the proxy still stopped and disposed, when the role registry has moved to
    /// another generation.
    /// </summary>
    public async Task<bool> StopProxyServerAsync(
        string roleName,
        Quariro.Game.Proxy.CSProxyServer expectedProxy)
    {
        ArgumentNullException.ThrowIfNull(expectedProxy);
        // The KeyValuePair overload removes the entry only when the role still maps to this exact
        // proxy, so a newer proxy under the same role stays registered.
        var removed = ProxyServers.TryRemove(
            new KeyValuePair<string, Quariro.Game.Proxy.CSProxyServer>(roleName, expectedProxy));
        try
        {
            // expectedProxy is stopped and disposed whether or not it was removed; the result only
            // reports whether the registry entry was removed. A stop fault is swallowed: the call
            // returns false when nothing was removed and true when the entry was removed.
            await expectedProxy.StopAsync();
        }
        catch
        {
            if (!removed)
                return false;
        }
        finally
        {
            try { expectedProxy.Dispose(); } catch { }
        }

        return removed;
    }

    /// <summary>
    /// Shuts down a proxy owned by a lifecycle already serialized by the caller.
    /// Unlike the compatibility overload above, this method does not swallow
    /// stop faults: the caller must retain ownership and retry when necessary.
    /// </summary>
    public async Task StopOwnedProxyServerAsync(
        string roleName,
        Quariro.Game.Proxy.CSProxyServer expectedProxy)
    {
        ArgumentNullException.ThrowIfNull(expectedProxy);
        var removed = ProxyServers.TryRemove(
            new KeyValuePair<string, Quariro.Game.Proxy.CSProxyServer>(roleName, expectedProxy));
        try
        {
            await expectedProxy.StopAsync();
        }
        catch
        {
            // After a stop fault the entry is restored only if this call removed it and the slot
            // is still free, because TryAdd never overwrites. The proxy is not disposed, and the
            // exception reaches the caller.
            if (removed)
                ProxyServers.TryAdd(roleName, expectedProxy);

            throw;
        }

        try
        {
            // Reached only after a successful stop.
            expectedProxy.Dispose();
        }
        catch
        {
            // Dispose failures should not prevent removing stale registry state.
        }
    }

    /// <summary>
    /// 停止并释放所有角色代理服务器。
    /// </summary>
    public async Task StopProxyServerAsync()
    {
        // Works on a snapshot and removes each key again, so entries already removed by another
        // call are skipped. Proxies are stopped one after another, each awaited before the next.
        foreach (var kv in ProxyServers.ToArray())
        {
            if (ProxyServers.TryRemove(kv.Key, out var ps))
            {
                try { await ps.StopAsync(); }
                catch { }
                finally
                {
                    try { ps.Dispose(); } catch { }
                }
            }
        }
    }

    /// <summary>
    /// 根据角色名获取对应的游戏进程
    /// </summary>
    public Process? GetGameProcess(string roleName)
    {
        return _clientProcesses.TryGetValue(roleName, out var process) ? process : null;
    }

    /// <summary>
    /// 设置指定角色的游戏进程及其 NativeTransport endpoint
    /// </summary>
    public void SetClientProcess(
        string roleName,
        Process process,
        NativeTransportEndpointInfo? nativeTransportEndpoint = null)
    {
        ArgumentNullException.ThrowIfNull(process);
        if (string.IsNullOrWhiteSpace(roleName))
            throw new ArgumentException("角色名不能为空", nameof(roleName));
        if (nativeTransportEndpoint is not null)
        {
            // The endpoint must carry the same ProcessId as the Process, and a Process whose Id
            // cannot be read fails here too. Validation then rejects anything but IPv4 loopback
            // with a port from 1 to 65535.
            if (!TryGetProcessId(process, out var actualProcessId) || nativeTransportEndpoint.ProcessId != actualProcessId)
                throw new ArgumentException("NativeTransport endpoint 与客户端进程不匹配", nameof(nativeTransportEndpoint));
            nativeTransportEndpoint = ValidateNativeTransportEndpoint(nativeTransportEndpoint);
        }

        // Both maps change under _lock, so this swap cannot interleave with the compound checks in
        // RemoveClientProcess or RemoveNativeTransportEndpoint.
        lock (_lock)
        {
            _clientProcesses[roleName] = process;
            // Passing no endpoint drops any endpoint kept for the role, so an endpoint of a
            // previous process cannot stay paired with the new one.
            if (nativeTransportEndpoint is null)
                _nativeTransportEndpoints.TryRemove(roleName, out _);
            else
                _nativeTransportEndpoints[roleName] = nativeTransportEndpoint;
        }
    }

    public bool RemoveClientProcess(string roleName, int processId)
    {
        return RemoveClientProcess(roleName, null, processId);
    }

    public bool RemoveClientProcess(string roleName, Process expectedProcess)
    {
        ArgumentNullException.ThrowIfNull(expectedProcess);
        return RemoveClientProcess(roleName, expectedProcess, null);
    }

    private bool RemoveClientProcess(string roleName, Process? expectedProcess, int? expectedProcessId)
    {
        lock (_lock)
        {
            // Removal goes ahead only if a process is registered, it is the expected instance when
            // one is given, its Id is readable, and that Id equals the expected id when one is
            // given. Example: a registered process with id 4120 and an expectedProcessId of 3980
            // returns false and leaves the entry.
            if (!_clientProcesses.TryGetValue(roleName, out var process)
                || (expectedProcess is not null && !ReferenceEquals(process, expectedProcess))
                || !TryGetProcessId(process, out var actualProcessId)
                || (expectedProcessId.HasValue && actualProcessId != expectedProcessId.Value))
            {
                return false;
            }

            _clientProcesses.TryRemove(roleName, out _);
            // The endpoint is removed only when it belongs to the same process id, so an endpoint
            // set for another process is kept.
            if (_nativeTransportEndpoints.TryGetValue(roleName, out var endpoint)
                && endpoint.ProcessId == actualProcessId)
                _nativeTransportEndpoints.TryRemove(roleName, out _);
            return true;
        }
    }

    /// <summary>
    /// 结束指定角色的游戏进程
    /// </summary>
    public void StopGameProcess(string roleName)
    {
        // The cast selects the private int? overload; a bare null would match both the Process and
        // the int? overloads.
        StopGameProcess(roleName, (int?)null);
    }

    public bool StopGameProcess(string roleName, int expectedProcessId)
    {
        return StopGameProcess(roleName, null, expectedProcessId);
    }

    public bool StopGameProcess(string roleName, Process expectedProcess)
    {
        ArgumentNullException.ThrowIfNull(expectedProcess);
        return StopGameProcess(roleName, expectedProcess, null);
    }

    private bool StopGameProcess(string roleName, int? expectedProcessId)
    {
        return StopGameProcess(roleName, null, expectedProcessId);
    }

    private bool StopGameProcess(string roleName, Process? expectedProcess, int? expectedProcessId)
    {
        Process? process;
        // The match is checked under the lock, but Kill runs after the lock is released. The entry
        // stays in _clientProcesses; RemoveClientProcess takes it out.
        lock (_lock)
        {
            if (!_clientProcesses.TryGetValue(roleName, out process)
                || (expectedProcess is not null && !ReferenceEquals(process, expectedProcess))
                || !TryGetProcessId(process, out var actualProcessId)
                || (expectedProcessId.HasValue && actualProcessId != expectedProcessId.Value))
            {
                return false;
            }
        }

        try
        {
            // Returns true when the process had already exited. Kill without arguments ends only
            // this process, not its children, and any exception from HasExited or Kill yields
            // false.
            if (process is not null && !process.HasExited)
                process.Kill();
            return true;
        }
        catch
        {
            return false;
        }
    }

    public void SetNativeTransportEndpoint(string roleName, string host, int port, int processId)
    {
        if (string.IsNullOrWhiteSpace(roleName))
            throw new ArgumentException("角色名不能为空", nameof(roleName));
        // Only the host, port and id are validated; the endpoint is not checked against the
        // process registered for the role.
        var endpoint = ValidateNativeTransportEndpoint(new NativeTransportEndpointInfo(host, port, processId));

        lock (_lock)
            _nativeTransportEndpoints[roleName] = endpoint;
    }

    public bool TryGetNativeTransportEndpoint(string roleName, out NativeTransportEndpointInfo? endpoint)
    {
        // Reads without _lock; the concurrent map gives a consistent single lookup.
        return _nativeTransportEndpoints.TryGetValue(roleName, out endpoint);
    }

    public void RemoveNativeTransportEndpoint(string roleName, int processId)
    {
        lock (_lock)
        {
            // Removes the endpoint only when it belongs to processId, so a call made for an old
            // process leaves a newer endpoint in place.
            if (_nativeTransportEndpoints.TryGetValue(roleName, out var endpoint)
                && endpoint.ProcessId == processId)
            {
                _nativeTransportEndpoints.TryRemove(roleName, out _);
            }
        }
    }

    public bool MarkNativeTransportEndpointReady(
        string roleName,
        NativeTransportEndpointInfo expectedEndpoint)
    {
        ArgumentNullException.ThrowIfNull(expectedEndpoint);
        lock (_lock)
        {
            // SessionId, ProcessId, Host and Port must all match. IsReady is not compared, so
            // repeating the call for an endpoint already marked returns true without another
            // write.
            if (!_nativeTransportEndpoints.TryGetValue(roleName, out var actualEndpoint)
                || actualEndpoint.SessionId != expectedEndpoint.SessionId
                || actualEndpoint.ProcessId != expectedEndpoint.ProcessId
                || actualEndpoint.Host != expectedEndpoint.Host
                || actualEndpoint.Port != expectedEndpoint.Port)
            {
                return false;
            }
            if (actualEndpoint.IsReady)
                return true;

            // The with expression makes a new endpoint value, which replaces the stored one.
            _nativeTransportEndpoints[roleName] =
                actualEndpoint with { IsReady = true };
            return true;
        }
    }

    private static NativeTransportEndpointInfo ValidateNativeTransportEndpoint(
        NativeTransportEndpointInfo endpoint)
    {
        // Accepts only hosts that parse to the IPv4 loopback address. IPv6 loopback, host names
        // such as localhost and other 127.x addresses all throw.
        if (endpoint.Port is <= 0 or > 65535
            || endpoint.ProcessId <= 0
            || !System.Net.IPAddress.TryParse(endpoint.Host, out var address)
            || !address.Equals(System.Net.IPAddress.Loopback))
        {
            throw new ArgumentException("NativeTransport endpoint 必须是有效的 IPv4 loopback 地址");
        }

        // The host is rewritten to the canonical loopback text, so the Host comparison in
        // MarkNativeTransportEndpointReady matches however the caller wrote it.
        return endpoint with { Host = System.Net.IPAddress.Loopback.ToString() };
    }

    private static bool TryGetProcessId(Process process, out int processId)
    {
        // Process.Id throws when no running process is associated with the object, for example one
        // created but never started. That case yields false with 0.
        try
        {
            processId = process.Id;
            return true;
        }
        catch
        {
            processId = 0;
            return false;
        }
    }

    /// <summary>
    /// 订阅下载/安装器事件以在状态服务中维护日志和任务列表。
    /// </summary>
    public void Subscribe(IPatchDownloader? downloader = null, IPatchInstaller? installer = null, Guid? correlationId = null)
    {
        // Without a correlation id each call starts a new task group; passing the same id puts the
        // downloader's and the installer's rows in one group.
        var cid = correlationId ?? Guid.NewGuid();
        lock (_lock)
        {
            if (downloader is not null)
            {
                // Earlier handlers for the same downloader are detached first, so calling
                // Subscribe twice does not double every event; the installer branch does the same.
                RemoveDownloaderSubscription(downloader);
                EventHandler<DownloadListChangedEventArgs> changed = (s, e) => OnDownloadListChanged(s, e, cid);
                EventHandler<TaskCompletedEventArgs> completed = (s, e) => OnDownloadCompleted(s, e, cid);
                downloader.DownloadListChanged += changed;
                downloader.Completed += completed;
                _downloaderSubscriptions[downloader] = new DownloaderSubscription(changed, completed);
            }
            if (installer is not null)
            {
                RemoveInstallerSubscription(installer);
                EventHandler<InstallProgressChangedEventArgs> changed = (s, e) => OnInstallProgressChanged(s, e, cid);
                EventHandler<TaskCompletedEventArgs> completed = (s, e) => OnInstallCompleted(s, e, cid);
                installer.ProgressChanged += changed;
                installer.Completed += completed;
                _installerSubscriptions[installer] = new InstallerSubscription(changed, completed);
            }
        }
    }

    public void Unsubscribe(IPatchDownloader? downloader = null, IPatchInstaller? installer = null)
    {
        lock (_lock)
        {
            if (downloader is not null)
                RemoveDownloaderSubscription(downloader);
            if (installer is not null)
                RemoveInstallerSubscription(installer);
        }
    }

    private void RemoveDownloaderSubscription(IPatchDownloader downloader)
    {
        // Remove with an out value returns the stored delegates, which are then detached; an
        // object that was never subscribed is ignored.
        if (!_downloaderSubscriptions.Remove(downloader, out var subscription))
            return;
        downloader.DownloadListChanged -= subscription.Changed;
        downloader.Completed -= subscription.Completed;
    }

    private void RemoveInstallerSubscription(IPatchInstaller installer)
    {
        if (!_installerSubscriptions.Remove(installer, out var subscription))
            return;
        installer.ProgressChanged -= subscription.Changed;
        installer.Completed -= subscription.Completed;
    }

    /// <summary>
    /// 获取所有任务条目的快照。
    /// </summary>
    public LaunchTask[] GetTasksSnapshot()
    {
        lock (_lock)
        {
            // Copies under the lock, so the array is a consistent view even while event handlers
            // modify _tasks.
            return [.. _tasks];
        }
    }

    public void AppendSharedLog(string log)
    {
        lock (_lock)
        {
            _logs.Add(log);
        }
    }

    public string[] GetSharedLogsSnapshot()
    {
        lock (_lock)
        {
            return [.. _logs];
        }
    }

    public void AppendRoleLog(string roleName, string log, bool includeShared = true)
    {
        lock (_lock)
        {
            if (includeShared)
            {
                // The shared _logs list only grows until ClearLogs; the role line goes to a
                // LogRingBuffer(200) created on first use.
                _logs.Add(log);
            }

            if (!RoleLogs.TryGetValue(roleName, out var buffer))
            {
                buffer = new LogRingBuffer(200);
                RoleLogs[roleName] = buffer;
            }

            buffer.Add(log);
        }
    }

    public void ClearLogs(bool clearRoleLogs = true)
    {
        lock (_lock)
        {
            _logs.Clear();
            if (clearRoleLogs)
            {
                // Role buffers are emptied but kept in RoleLogs, so buffers already returned by
                // GetRoleLog stay the ones in use.
                foreach (var b in RoleLogs.Values) b.Clear();
            }
        }
    }

    public void ClearTasks()
    {
        lock (_lock)
        {
            // ObservableCollection.Clear raises a Reset change, which reaches TasksChanged
            // subscribers while _lock is held.
            _tasks.Clear();
        }
    }

    private void OnDownloadListChanged(object? sender, DownloadListChangedEventArgs e, Guid cid)
    {
        lock (_lock)
        {
            foreach (var item in e.Items)
            {
                // A row is found by correlation id plus patch id, so the same patch under two
                // Subscribe groups gets two rows. Each event updates status and progress in place.
                var existing = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == item.PatchId);
                if (existing is null)
                {
                    existing = new LaunchTask
                    {
                        CorrelationId = cid,
                        Name = item.PatchId,
                        Type = LaunchTaskType.Download
                    };
                    _tasks.Add(existing);
                }
                existing.Status = item.Status.ToString();
                // Percentage of bytes received: 512 of 2048 bytes gives 25. A TotalBytes of 0 or
                // less gives 0 instead of dividing by zero.
                existing.Progress = item.TotalBytes > 0 ? (double)item.ReceivedBytes / item.TotalBytes * 100 : 0;
            }
        }
    }

    private void OnDownloadCompleted(object? sender, TaskCompletedEventArgs e, Guid cid)
    {
        lock (_lock)
        {
            // Like the list handler, this takes the row in the group named by the descriptor id.
            // With no row yet, the completion changes nothing.
            var existing = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == e.Descriptor.Id);
            if (existing is not null)
            {
                existing.Progress = e.Success ? 100 : 0;
                existing.Status = e.Success ? "Downloaded" : $"Failed: {e.Error?.Message}";
            }
        }
    }

    private void OnInstallProgressChanged(object? sender, InstallProgressChangedEventArgs e, Guid cid)
    {
        lock (_lock)
        {
            // The sender is cast to the installer, and the row is keyed by installer.Id() within
            // the group. Only Status is updated here; Progress stays as it is until completion.
            var installer = (IPatchInstaller)sender!;
            var existing = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == installer.Id());
            if (existing is null)
            {
                existing = new LaunchTask
                {
                    CorrelationId = cid,
                    Name = installer.Id(),
                    Type = LaunchTaskType.Install
                };
                _tasks.Add(existing);
            }
            existing.Status = e.Message;
        }
    }

    private void OnInstallCompleted(object? sender, TaskCompletedEventArgs e, Guid cid)
    {
        lock (_lock)
        {
            // Exact match against the descriptor id; a completion with no earlier progress event
            // finds no row and changes nothing.
            var existing = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == e.Descriptor.Id);
            if (existing is not null)
            {
                existing.Progress = e.Success ? 100 : 0;
                existing.Status = e.Success ? "Installed" : $"Failed: {e.Error?.Message}";
            }
        }
    }

    /// <summary>
    /// Holds the two delegate instances attached to one downloader, so RemoveDownloaderSubscription
    /// can detach exactly those.
    /// </summary>
    private sealed record DownloaderSubscription(
        EventHandler<DownloadListChangedEventArgs> Changed,
        EventHandler<TaskCompletedEventArgs> Completed);

    private sealed record InstallerSubscription(
        EventHandler<InstallProgressChangedEventArgs> Changed,
        EventHandler<TaskCompletedEventArgs> Completed);
}
