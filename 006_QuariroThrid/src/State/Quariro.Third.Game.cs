/*
 * Keeps the runtime state of launching a game for one user, game user and game: a task list fed by
 * patch downloader and installer events, a shared log plus per-role log buffers, per-role proxy
 * servers and client processes, and per-role settings read and written through config sections.
 * LaunchStateFactory hands out one LaunchStateService per identity tuple, and each service builds
 * its own LaunchCache from the user and game ids. Downloader and installer events reach the
 * private handlers only after Subscribe, which tags every task they create with one correlation
 * id. The handlers, the log methods and the task snapshots all lock the same object. The
 * role-setting getters return defaults without storing them, so changes reach the config section
 * only through the matching Save method.
 */
using Quariro.Common.Abstractions;
using Quariro.Common.Config;
using Quariro.Common.Util;
using Quariro.Game.Proxy;
using Quariro.Thrid.Game.Abstractions;
using Quariro.Thrid.Game.Constant;
using Quariro.Thrid.Game.Download;
using System.Net.Sockets;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace Quariro.Thrid.State
{
    /// <summary>
    /// 线程安全的状态服务
    /// </summary>
    public sealed class LaunchStateService
    {
        /// <summary>
        /// Guards _tasks, _logs and the check-then-add of role buffers. Every event handler below
        /// changes _tasks while holding it, so TasksChanged subscribers run on the thread that
        /// raised the event, with this lock held.
        /// </summary>
        private readonly object _lock = new();
        /// <summary>
        /// Backing list for Tasks; only this class changes it, and only under _lock.
        /// </summary>
        private readonly ObservableCollection<LaunchTask> _tasks = [];
        /// <summary>
        /// Read-only wrapper built in the constructor over _tasks; it reflects changes to _tasks
        /// and re-raises their CollectionChanged notifications, which TasksChanged exposes.
        /// </summary>
        private readonly ReadOnlyObservableCollection<LaunchTask> _taskView;
        /// <summary>
        /// Shared log lines in arrival order. Callers read them only through GetSharedLogsSnapshot,
        /// so they never enumerate the live list while another thread adds to it.
        /// </summary>
        private readonly List<string> _logs = [];

        /// <summary>
        /// Every service returns the same static LaunchGlobalCache.Default, so global settings are
        /// shared across all identities.
        /// </summary>
        public LaunchGlobalCache GlobalConfig { get; } = LaunchGlobalCache.Default;

        /// <summary>
        /// Keyed by role name with ordinal, case-sensitive comparison, as are ClientProcesses and
        /// RoleLogs.
        /// </summary>
        public ConcurrentDictionary<string, CSProxyServer> ProxyServers { get; } =
            new(StringComparer.Ordinal);

        public ConcurrentDictionary<string, Process> ClientProcesses { get; } =
            new(StringComparer.Ordinal);

        public ConcurrentDictionary<string, LogRingBuffer> RoleLogs { get; } =
            new(StringComparer.Ordinal);

        // The handlers Subscribe attached, so Unsubscribe detaches those same delegates.
        private readonly ConcurrentDictionary<IPatchDownloader, (EventHandler<DownloadListChangedEventArgs> Changed, EventHandler<TaskCompletedEventArgs> Completed)> _downloaderHandlers = new();
        private readonly ConcurrentDictionary<IPatchInstaller, (EventHandler<InstallProgressChangedEventArgs> Changed, EventHandler<TaskCompletedEventArgs> Completed)> _installerHandlers = new();

        //---------------------------------------------------------
        // 只读任务集合供 UI 绑定
        //---------------------------------------------------------
        public ReadOnlyObservableCollection<LaunchTask> Tasks => _taskView;

        // 事件转发
        // 对外暴露成标准的 public 事件，添加/移除操作直接指向内部实例
        public event NotifyCollectionChangedEventHandler TasksChanged
        {
            // Forwards to the wrapper's explicitly implemented event. Only adding, removing or
            // clearing tasks raises it; Status and Progress are assigned on a LaunchTask in place
            // and do not raise it.
            add => ((INotifyCollectionChanged)_taskView).CollectionChanged += value;
            remove => ((INotifyCollectionChanged)_taskView).CollectionChanged -= value;
        }

        // Logs 返回共享日志快照
        public IReadOnlyList<string> Logs => GetSharedLogsSnapshot();

        /// <summary>
        /// Per-user, per-game settings section built in the constructor from QuariroUserId and
        /// GameId, so GameUserId plays no part in which section is used.
        /// </summary>
        public LaunchCache Config { get; }
        public string QuariroUserId { get; }
        public string GameUserId { get; }
        public string GameId { get; }

        /// <summary>
        /// Returns the role's buffer, creating one with argument 200 on first request. The lookup
        /// and insert share _lock with AppendRoleLog, so two threads asking for a new role still
        /// end up with a single buffer.
        /// </summary>
        public LogRingBuffer GetRoleLog(string roleName)
        {
            lock (_lock)
            {
                if (!RoleLogs.TryGetValue(roleName, out var buffer))
                {
                    buffer = new LogRingBuffer(200);
                    RoleLogs[roleName] = buffer;
                }

                return buffer;
            }
        }

        public void AppendSharedLog(string log)
        {
            lock (_lock)
            {
                _logs.Add(log);
            }
        }

        /// <summary>
        /// Copies under the lock; the returned array does not change with later appends or with
        /// ClearLogs.
        /// </summary>
        public string[] GetSharedLogsSnapshot()
        {
            lock (_lock)
            {
                return _logs.ToArray();
            }
        }

        /// <summary>
        /// With includeShared true the line goes to both the shared log and the role buffer in one
        /// locked step, so no snapshot can see it in one place but not the other. A role with no
        /// buffer yet gets one created with the same argument that GetRoleLog uses.
        /// </summary>
        public void AppendRoleLog(string roleName, string log, bool includeShared = true)
        {
            lock (_lock)
            {
                if (includeShared)
                {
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

        /// <summary>
        /// Returns a point-in-time copy, so callers can iterate it while the handlers keep adding
        /// tasks.
        /// </summary>
        public LaunchTask[] GetTasksSnapshot()
        {
            lock (_lock)
            {
                return _tasks.ToArray();
            }
        }

        /// <summary>
        /// Role buffers are cleared, not removed, so references already obtained from GetRoleLog
        /// stay valid and keep receiving lines.
        /// </summary>
        public void ClearLogs(bool clearRoleLogs = true)
        {
            lock (_lock)
            {
                // 清理共享日志
                _logs.Clear();

                // 如果需要，顺带清理所有角色独立日志缓冲区
                if (clearRoleLogs)
                {
                    foreach (var kvp in RoleLogs.Values)
                    {
                        kvp.Clear();
                    }
                }
            }
        }

        // 清理所有任务
        public void ClearTasks()
        {
            lock (_lock)
            {
                // Clearing raises a single Reset notification through TasksChanged.
                _tasks.Clear();
            }
        }

        /// <summary>
        /// LaunchStateFactory.Get calls this once per identity tuple; the read-only wrapper must
        /// exist before anyone attaches to TasksChanged.
        /// </summary>
        public LaunchStateService(string userId, string gameUserId, string gameId)
        {
            QuariroUserId = userId;
            GameUserId = gameUserId;
            GameId = gameId;

            // 初始化只读包装器
            _taskView = new ReadOnlyObservableCollection<LaunchTask>(_tasks);
            Config = new LaunchCache(userId, gameId);
        }

        // 快速获取某个角色的 Socks 配置（含自动创建默认配置）
        public LaunchSocksConfig GetSocksConfig(string roleName)
        {
            // For a missing role cfg stays null, so a fresh default is returned but not stored;
            // changes to it are kept only after SaveSocksConfig.
            Config.SocksCfg.TryGetValue(roleName, out var cfg);

            if (cfg == null)
            {
                cfg = new LaunchSocksConfig();
            }
            return cfg;
        }

        public LaunchGlobalProxyAgentConfig GetGlobalProxyAgentConfig()
        {
            // Normalization repairs the object read from the global cache in place and returns
            // that same object.
            var cfg = GlobalConfig.ProxyAgent;
            return NormalizeGlobalProxyAgentConfig(cfg);
        }

        public void SaveGlobalProxyAgentConfig(LaunchGlobalProxyAgentConfig cfg)
        {
            // The argument itself is normalized in place before it is stored, so the caller's
            // instance also carries the corrected host and ports.
            GlobalConfig.ProxyAgent = NormalizeGlobalProxyAgentConfig(cfg);
        }

        // 快速获取某个角色的插件配置（含自动创建默认配置）
        public LaunchProxyPluginConfig GetProxyPluginConfig(string roleName)
        {
            Config.ProxyPluginCfg.TryGetValue(roleName, out var cfg);

            cfg ??= new LaunchProxyPluginConfig();

            // An entry whose DisabledPluginKeys is null gets an empty ordinal set, so callers can
            // add keys without a null check. As with the other getters, a missing role's default
            // is not stored.
            cfg.DisabledPluginKeys ??= new HashSet<string>(StringComparer.Ordinal);
            return cfg;
        }

        // 快速获取某个角色的调试配置（含自动创建默认配置）
        public LaunchProxyDebugConfig GetProxyDebugConfig(string roleName)
        {
            Config.ProxyDebugCfg.TryGetValue(roleName, out var cfg);

            cfg ??= new LaunchProxyDebugConfig();

            // Guarantees a non-null list, which UpdateProxyServerDebugConfig reads through
            // CustomServers.Count.
            cfg.CustomServers ??= [];
            return cfg;
        }

        // 快速获取某个角色的协议配置（含自动创建默认配置）
        public LaunchProxyProtocolConfig GetProxyProtocolConfig(string roleName)
        {
            Config.ProxyProtocolCfg.TryGetValue(roleName, out var cfg);
            // In the default, ProtocolVersion stays null.
            cfg ??= new LaunchProxyProtocolConfig();
            return cfg;
        }

        // 保存某个角色的 Socks 配置
        public void SaveSocksConfig(string roleName, LaunchSocksConfig cfg)
        {
            // The map is read, changed and assigned back, so the section's setter runs with the
            // updated map instead of the code relying on the getter returning the stored instance.
            var dict = Config.SocksCfg;
            dict[roleName] = cfg;
            Config.SocksCfg = dict;
        }

        // 保存某个角色的插件配置
        public void SaveProxyPluginConfig(string roleName, LaunchProxyPluginConfig cfg)
        {
            var dict = Config.ProxyPluginCfg;
            dict[roleName] = cfg;
            Config.ProxyPluginCfg = dict;
        }

        // 保存某个角色的调试配置
        public void SaveProxyDebugConfig(string roleName, LaunchProxyDebugConfig cfg)
        {
            var dict = Config.ProxyDebugCfg;
            dict[roleName] = cfg;
            Config.ProxyDebugCfg = dict;
        }

        // 保存某个角色的协议配置
        public void SaveProxyProtocolConfig(string roleName, LaunchProxyProtocolConfig cfg)
        {
            var dict = Config.ProxyProtocolCfg;
            dict[roleName] = cfg;
            Config.ProxyProtocolCfg = dict;
        }

        private static LaunchGlobalProxyAgentConfig NormalizeGlobalProxyAgentConfig(
            LaunchGlobalProxyAgentConfig? cfg)
        {
            cfg ??= new LaunchGlobalProxyAgentConfig();
            cfg.LocalAgentHost = string.IsNullOrWhiteSpace(cfg.LocalAgentHost)
                ? "127.0.0.1"
                : cfg.LocalAgentHost.Trim();
            cfg.LocalAgentSocksPort = cfg.LocalAgentSocksPort is > 0 and <= 65535
                ? cfg.LocalAgentSocksPort
                : 10980;
            cfg.LocalAgentHttpPort = cfg.LocalAgentHttpPort is > 0 and <= 65535
                ? cfg.LocalAgentHttpPort
                : 10981;
            // A null executable path becomes empty, so readers can treat it as a plain string.
            cfg.LocalAgentExecutable ??= string.Empty;
            return cfg;
        }

        /// <summary>
        /// 更新 CSProxyServer 的源服务器配置
        /// 在调试模式下使用用户配置的服务器，否则使用默认服务器
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="debugCfg">调试配置</param>
        /// <param name="defaultServerIP">默认服务器IP</param>
        /// <param name="defaultServerPort">默认服务器端口</param>
        /// <param name="defaultAllAddresses">默认的所有服务器地址列表</param>
        public void UpdateProxyServerDebugConfig(
            string roleName,
            LaunchProxyDebugConfig debugCfg,
            string defaultServerIP,
            ushort defaultServerPort,
            List<(string ip, ushort port)> defaultAllAddresses)
        {
            // With no proxy server registered for the role there is nothing to update, and no log
            // line is written.
            if (!ProxyServers.TryGetValue(roleName, out var ps) || ps == null)
                return;

            string serverIP;
            int serverPort;
            List<(string ip, ushort port)> allAddresses;

            // Debug mode with an empty list falls back to the defaults. Example: CustomServers
            // [a:1234, b:5678] gives ServerIP a, ServerPort 1234 and an address list holding both
            // entries, in that order.
            if (debugCfg.Enabled && debugCfg.CustomServers.Count > 0)
            {
                // 调试模式：使用用户配置的服务器
                var firstServer = debugCfg.CustomServers[0];
                serverIP = firstServer.Host;
                serverPort = firstServer.Port;
                allAddresses = debugCfg.CustomServers
                    .Select(s => (s.Host, (ushort)s.Port))
                    .ToList();
            }
            else
            {
                // 正常模式：使用默认服务器
                serverIP = defaultServerIP;
                serverPort = defaultServerPort;
                allAddresses = defaultAllAddresses;
            }

            // 更新 CSProxyServer 的服务器配置
            ps.ServerIP = serverIP;
            ps.ServerPort = serverPort;
            ps.SourceServerAddresses = allAddresses;
            // The index is reset after the list is replaced, so it never points past the end of a
            // shorter list.
            ps.CurrentSourceAddressIndex = 0; // 重置到第一个地址

            // Written to the shared log even when the defaults were used.
            AppendSharedLog($"[调试模式] 服务器配置已更新: {serverIP}:{serverPort}");
        }

        // ── 代理服务器 ────────────────────────────────────────────
        public List<CSProxyServer> GetProxyServers()
        {
            // A copy of the values at call time; servers removed later stay in the returned list.
            return ProxyServers.Values.ToList();
        }

        public CSProxyServer? GetProxyServer(string roleName)
        {
            if (ProxyServers.TryGetValue(roleName, out var server)) return server;
            return null;
        }

        public async Task StopProxyServerAsync(string roleName)
        {
            // Removing first means a concurrent caller for the same role finds nothing and
            // returns, so each server is stopped and disposed at most once by these methods.
            // Errors from StopAsync and Dispose are swallowed, and Dispose runs even when
            // StopAsync throws.
            if (!ProxyServers.TryRemove(roleName, out var ps)) return;
            try { await ps.StopAsync(false); } catch { }
            finally { try { ps.Dispose(); } catch { } }
        }

        public async Task StopProxyServerAsync()
        {
            // Iterates a snapshot, so removing entries during the loop is allowed. Servers are
            // stopped one after another, and any added after the snapshot keep running.
            foreach (var kvp in ProxyServers.ToArray())
            {
                if (ProxyServers.TryRemove(kvp.Key, out var ps))
                {
                    try { await ps.StopAsync(false); } catch { }
                    finally { try { ps.Dispose(); } catch { } }
                }
            }
        }

        // ── 游戏进程 ──────────────────────────────────────────────
        public Process? GetGameProcess(string roleName)
        {
            if (ClientProcesses.TryGetValue(roleName, out var process)) return process;
            return null;
        }

        /// <summary>
        /// Kills only a process that has not exited and leaves its entry in ClientProcesses. Any
        /// exception, such as the process exiting between the check and Kill, is swallowed.
        /// </summary>
        public void StopGameProcess(string roleName)
        {
            var p = GetGameProcess(roleName);
            try { if (p != null && !p.HasExited) p.Kill(); } catch { }
        }

        /// <summary>
        /// All tasks created from this downloader's and installer's events carry cid. Passing the
        /// same correlationId to several calls groups their tasks, while omitting it starts a new
        /// group. The lambdas are stored because Unsubscribe can detach only those exact delegate
        /// instances.
        /// </summary>
        public void Subscribe(IPatchDownloader? downloader = null, IPatchInstaller? installer = null, Guid? correlationId = null)
        {
            var cid = correlationId ?? Guid.NewGuid();

            // Handlers from an earlier Subscribe of the same object are detached first.
            Unsubscribe(downloader, installer);

            if (downloader != null)
            {
                EventHandler<DownloadListChangedEventArgs> changed = (s, e) => OnDownloadListChanged(s, e, cid);
                EventHandler<TaskCompletedEventArgs> completed = (s, e) => OnDownloadCompleted(s, e, cid);
                downloader.DownloadListChanged += changed;
                downloader.Completed += completed;
                _downloaderHandlers[downloader] = (changed, completed);
            }

            if (installer != null)
            {
                EventHandler<InstallProgressChangedEventArgs> changed = (s, e) => OnInstallProgressChanged(s, e, cid);
                EventHandler<TaskCompletedEventArgs> completed = (s, e) => OnInstallCompleted(s, e, cid);
                installer.ProgressChanged += changed;
                installer.Completed += completed;
                _installerHandlers[installer] = (changed, completed);
            }
        }

        public void Unsubscribe(IPatchDownloader? downloader = null, IPatchInstaller? installer = null)
        {
            // An object that was never subscribed, or is already unsubscribed, is ignored; a null
            // argument leaves that side's handlers attached.
            if (downloader != null && _downloaderHandlers.TryRemove(downloader, out var d))
            {
                downloader.DownloadListChanged -= d.Changed;
                downloader.Completed -= d.Completed;
            }
            if (installer != null && _installerHandlers.TryRemove(installer, out var i))
            {
                installer.ProgressChanged -= i.Changed;
                installer.Completed -= i.Completed;
            }
        }

        private void OnDownloadListChanged(object? sender, DownloadListChangedEventArgs e, Guid cid)
        {
            lock (_lock)
            {
                // Each listed item updates or creates the task matching both cid and its PatchId,
                // so the same patch in two correlation groups is tracked as two tasks.
                foreach (var item in e.Items)
                {
                    // 💡 核心过滤：匹配 CorrelationId 对应的任务组
                    var task = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == item.PatchId);

                    if (task == null)
                    {
                        task = new LaunchTask { CorrelationId = cid, Name = item.PatchId, Type = LaunchTaskType.Download };
                        _tasks.Add(task);
                    }

                    task.Status = item.Status.ToString();
                    // Example: 512 of 2048 bytes gives 25.0; a TotalBytes of 0 or less gives 0
                    // instead of dividing by zero.
                    task.Progress = item.TotalBytes > 0 ? ((double)item.ReceivedBytes / item.TotalBytes) * 100.0 : 0;
                }
            }
        }

        private void OnDownloadCompleted(object? sender, TaskCompletedEventArgs e, Guid cid)
        {
            lock (_lock)
            {
                // Only a task already created by a list change is updated; a completion for an
                // unknown id changes nothing. A failure resets Progress to 0, and a null Error
                // yields the status "Failed: ".
                var task = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == e.Descriptor.Id);
                if (task != null)
                {
                    task.Progress = e.Success ? 100 : 0;
                    task.Status = e.Success ? "Downloaded" : $"Failed: {e.Error?.Message}";
                }
            }
        }

        private void OnInstallProgressChanged(object? sender, InstallProgressChangedEventArgs e, Guid cid)
        {
            lock (_lock)
            {
                // The sender must be the installer itself, because it supplies the task name. Only
                // Status is set here; Progress is left as it was.
                var installer = (IPatchInstaller)sender!;
                var task = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == installer.Id());

                if (task == null)
                {
                    task = new LaunchTask { CorrelationId = cid, Name = installer.Id(), Type = LaunchTaskType.Install };
                    _tasks.Add(task);
                }

                task.Status = e.Message;
            }
        }

        private void OnInstallCompleted(object? sender, TaskCompletedEventArgs e, Guid cid)
        {
            lock (_lock)
            {
                // Matches by Descriptor.Id, so the installer's task is found only when that id
                // equals the name installer.Id() gave it in OnInstallProgressChanged.
                var task = _tasks.FirstOrDefault(t => t.CorrelationId == cid && t.Name == e.Descriptor.Id);
                if (task != null)
                {
                    task.Progress = e.Success ? 100 : 0;
                    task.Status = e.Success ? "Installed" : $"Failed: {e.Error?.Message}";
                }
            }
        }
    }

    public class LaunchStateFactory
    {
        private static readonly object _lock = new();
        /// <summary>
        /// One service per (userId, gameUserID, gameID). The string parts compare ordinally and
        /// case-sensitively, and entries are never removed, so a service stays cached for as long
        /// as the static dictionary lives.
        /// </summary>
        private static Dictionary<(string, string, string), LaunchStateService> instances = [];
        public static LaunchStateService Get(string userId, string gameUserID, string gameID)
        {
            lock (_lock)
            {
                // The null check also covers a slot holding null; in either case a new service
                // fills it under the lock, so concurrent callers with the same tuple get the same
                // instance.
                if (!instances.TryGetValue((userId, gameUserID, gameID), out var service) || service == null)
                {
                    service = new LaunchStateService(userId, gameUserID, gameID);
                    instances[(userId, gameUserID, gameID)] = service;
                }

                return service;
            }
        }

        /// <summary>
        /// 获取所有已创建的状态服务实例
        /// </summary>
        public static IReadOnlyCollection<LaunchStateService> GetAll()
        {
            lock (_lock)
            {
                // Returns an array copy, so callers can enumerate it while Get adds services.
                return instances.Values.ToArray();
            }
        }
    }


    public class LaunchGlobalCache : ConfigSection
    {
        /// <summary>
        /// Shared instance that every LaunchStateService exposes as GlobalConfig.
        /// </summary>
        public static readonly LaunchGlobalCache Default = new LaunchGlobalCache();

        public LaunchGlobalCache()
            : base("0")
        {
        }

        public int[] WindowSize
        {
            // The collection expression builds a new default array on each call, so the default is
            // never shared between reads.
            get => Prop(() => WindowSize, [1280, 720]);
            set => Prop(value, () => WindowSize);
        }

        public string RandomPrefix
        {
            get => Prop(() => RandomPrefix, string.Empty);
            set => Prop(value, () => RandomPrefix);
        }

        public LaunchGlobalProxyAgentConfig ProxyAgent
        {
            get => Prop(() => ProxyAgent, new LaunchGlobalProxyAgentConfig());
            set => Prop(value, () => ProxyAgent);
        }

        public string ApiDomainEndpoint
        {
            get => Prop(() => ApiDomainEndpoint, string.Empty);
            set => Prop(value, () => ApiDomainEndpoint);
        }

        public ApiDomainEndpointRouteMode ApiDomainEndpointMode
        {
            // Normalized on both read and write: any value other than Fixed, including undefined
            // enum values, becomes Auto.
            get => NormalizeApiDomainEndpointMode(Prop(() => ApiDomainEndpointMode, ApiDomainEndpointRouteMode.Auto));
            set => Prop(NormalizeApiDomainEndpointMode(value), () => ApiDomainEndpointMode);
        }

        public static ApiDomainEndpointRouteMode NormalizeApiDomainEndpointMode(ApiDomainEndpointRouteMode mode)
        {
            return mode == ApiDomainEndpointRouteMode.Fixed
                ? ApiDomainEndpointRouteMode.Fixed
                : ApiDomainEndpointRouteMode.Auto;
        }

        /// <summary>
        /// Fixed wins outright. Otherwise an endpoint input that normalizes to a non-blank value
        /// also yields Fixed. Example: mode Auto with an input that parses gives Fixed, while a
        /// failed parse or a blank result gives Auto.
        /// </summary>
        public static ApiDomainEndpointRouteMode ResolveEffectiveApiDomainEndpointMode(
            ApiDomainEndpointRouteMode mode,
            string? endpointInput)
        {
            if (NormalizeApiDomainEndpointMode(mode) == ApiDomainEndpointRouteMode.Fixed)
            {
                return ApiDomainEndpointRouteMode.Fixed;
            }

            return QuariroServerEndpoint.TryNormalizeApiDomainEndpoint(endpointInput, out var normalized, out _)
                && !string.IsNullOrWhiteSpace(normalized)
                    ? ApiDomainEndpointRouteMode.Fixed
                    : ApiDomainEndpointRouteMode.Auto;
        }

        /// <summary>
        /// Unlike ResolveEffectiveApiDomainEndpointMode, this requires mode Fixed itself, so Auto
        /// with a valid input returns false. On every false return, normalized is empty.
        /// </summary>
        public static bool TryResolveFixedApiDomainEndpoint(
            ApiDomainEndpointRouteMode mode,
            string? endpointInput,
            out string normalized)
        {
            normalized = string.Empty;
            if (NormalizeApiDomainEndpointMode(mode) != ApiDomainEndpointRouteMode.Fixed)
            {
                return false;
            }

            if (!QuariroServerEndpoint.TryNormalizeApiDomainEndpoint(endpointInput, out var parsedNormalized, out _))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(parsedNormalized))
            {
                return false;
            }

            normalized = parsedNormalized;
            return true;
        }
    }

    public class LaunchCache : ConfigSection
    {
        /// <summary>
        /// The section name combines "LaunchCache-" with gameId, so each user and game pair has its
        /// own section, and services that differ only in game user id use the same one.
        /// </summary>
        public LaunchCache(string userId, string gameId)
            : base(userId, $"LaunchCache-{gameId}")
        {
        }

        public string RentalPassword
        {
            get => Prop(() => RentalPassword, string.Empty);
            set => Prop(value, () => RentalPassword);
        }

        public Dictionary<string, LaunchSocksConfig> SocksCfg
        {
            // The [] default is a new dictionary on each call that falls back to it.
            get => Prop(() => SocksCfg, []);
            set => Prop(value, () => SocksCfg);
        }

        public Dictionary<string, LaunchProxyPluginConfig> ProxyPluginCfg
        {
            get => Prop(() => ProxyPluginCfg, []);
            set => Prop(value, () => ProxyPluginCfg);
        }

        public Dictionary<string, LaunchProxyDebugConfig> ProxyDebugCfg
        {
            get => Prop(() => ProxyDebugCfg, []);
            set => Prop(value, () => ProxyDebugCfg);
        }

        public Dictionary<string, LaunchProxyProtocolConfig> ProxyProtocolCfg
        {
            get => Prop(() => ProxyProtocolCfg, []);
            set => Prop(value, () => ProxyProtocolCfg);
        }

        public LaunchConfig LaunchCfg
        {
            // The default is a new instance, so changing it before a value is stored never changes
            // the shared LaunchConfig.Default.
            get => Prop(() => LaunchCfg, new LaunchConfig());
            set => Prop(value, () => LaunchCfg);
        }
    }

    public class LaunchProxyPluginConfig
    {
        /// <summary>
        /// Ordinal set, so plugin keys that differ only in case are distinct.
        /// </summary>
        public HashSet<string> DisabledPluginKeys { get; set; } = new HashSet<string>(StringComparer.Ordinal);
    }

    public class LaunchGlobalProxyAgentConfig
    {
        /// <summary>
        /// These defaults equal the fallbacks that NormalizeGlobalProxyAgentConfig applies.
        /// </summary>
        public bool AutoStartLocalAgent { get; set; } = true;
        public string LocalAgentHost { get; set; } = "127.0.0.1";
        public int LocalAgentSocksPort { get; set; } = 10980;
        public int LocalAgentHttpPort { get; set; } = 10981;
        public string? LocalAgentExecutable { get; set; } = string.Empty;
    }
    /// <summary>
    /// Per-role SOCKS settings. Besides the SOCKS fields, it carries local-agent fields with the
    /// same defaults as LaunchGlobalProxyAgentConfig.
    /// </summary>
    public class LaunchSocksConfig
    {
        public bool Enabled { get; set; } = false;
        public string SocksHost { get; set; } = "";
        public int SocksPort { get; set; } = 0;
        public string SocksUser { get; set; } = "";
        public string SocksPass { get; set; } = "";
        public int Version { get; set; } = 5;
        public bool UseLocalAgent { get; set; }
        public bool AutoStartLocalAgent { get; set; } = true;
        public string LocalAgentHost { get; set; } = "127.0.0.1";
        public int LocalAgentSocksPort { get; set; } = 10980;
        public int LocalAgentHttpPort { get; set; } = 10981;
        public string? LocalAgentExecutable { get; set; } = string.Empty;
    }

    public class LaunchProxyDebugConfig
    {
        public bool Enabled { get; set; } = false;
        /// <summary>
        /// UpdateProxyServerDebugConfig uses the first entry as the active server and all entries,
        /// in order, as the address list.
        /// </summary>
        public List<ServerAddressEntry> CustomServers { get; set; } = [];
    }

    public class LaunchProxyProtocolConfig
    {
        /// <summary>
        /// Null means no version has been chosen; GetProxyProtocolConfig keeps it null for roles
        /// without an entry.
        /// </summary>
        public int? ProtocolVersion { get; set; } = null;
    }

    public class ServerAddressEntry
    {
        public string Name { get; set; } = "";
        public string Host { get; set; } = "";
        /// <summary>
        /// Port is an int; UpdateProxyServerDebugConfig casts it to ushort when it builds the
        /// address list.
        /// </summary>
        public int Port { get; set; } = 25565;
    }

    public class LaunchConfig
    {
        /// <summary>
        /// The setter is private, so only this class can replace the shared instance.
        /// </summary>
        public static LaunchConfig Default { get; private set; } = new LaunchConfig();
        public LaunchMode Mode { get; set; }
        public int MemoryMB { get; set; } = 2048;
    }

    /// <summary>
    /// 任务实体：追踪单个资源或组件的交付进度
    /// </summary>
    public sealed class LaunchTask
    {
        /// <summary>
        /// 关联验证 ID：标识该任务属于哪一次校验轮次（例如：第2次校验）
        /// </summary>
        public Guid CorrelationId { get; init; } = Guid.NewGuid();

        /// <summary>
        /// 任务名称或补丁ID
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 任务类型：下载 或 安装
        /// </summary>
        public LaunchTaskType Type { get; set; }

        /// <summary>
        /// 进度百分比 (0 ~ 100)
        /// </summary>
        public double Progress { get; set; }

        /// <summary>
        /// 当前状态描述
        /// </summary>
        public string Status { get; set; } = "Pending";

        /// <summary>
        /// 任务创建时间
        /// </summary>
        public DateTimeOffset CreatedAt { get; set; } = DateTimeOffset.Now;
    }
}
