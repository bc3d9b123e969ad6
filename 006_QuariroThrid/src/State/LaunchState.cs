/*
 * Holds one launch state service per user, game user and game, plus two stores of persisted
 * settings. The first store is shared by all players and the second is scoped to one game user.
 * LaunchGlobalCache reduces the endpoint route mode to Fixed or Auto, and allows Fixed only when
 * the endpoint text normalizes to a usable address. Constructing a LaunchCache for the first time
 * claims the older per-game store for one game user and copies its values across without
 * overwriting anything. The plain config classes are the values kept in those stores.
 * LogRingBuffer keeps a bounded window of log lines, newest last.
 */
using System.Collections.Concurrent;
using Quariro.Common.Config;
using Quariro.Common.Util;

namespace Quariro.Thrid.State;

/// <summary>
/// All access to the instance dictionary goes through one static lock, so concurrent callers never
/// create two services for the same key.
/// </summary>
public class LaunchStateFactory
{
    private static readonly object _lock = new();
    static Dictionary<(string userId, string gameUserID, string gameID), LaunchStateService> instances = new();

    /// <summary>
    /// Creates the service on the first request for a key and returns that same instance
    /// afterwards; a key whose stored value is null is treated as absent and refilled.
    /// </summary>
    public static LaunchStateService Get(string userId, string gameUserID, string gameID)
    {
        lock (_lock)
        {
            var key = (userId, gameUserID, gameID);

            if (instances.TryGetValue(key, out var svc) == false || svc == null)
            {
                svc = new(userId, gameUserID, gameID);
                instances[key] = svc;
            }

            return svc;
        }
    }

    public static IReadOnlyCollection<LaunchStateService> GetAll()
    {
        lock (_lock)
        {
            // Copies the values into a new array while holding the lock, so callers can iterate
            // the result while other threads add services.
            return [.. instances.Values];
        }
    }
}

public class LaunchGlobalCache : ConfigSection
{
    public LaunchGlobalCache() : base("0")
    {
    }

    public int[] WindowSize { get => Prop(() => WindowSize, [1280, 720]); set => Prop(value, () => WindowSize); }
    public string RandomPrefix { get => Prop(() => RandomPrefix, String.Empty); set => Prop(value, () => RandomPrefix); }
    public LaunchGlobalProxyAgentConfig ProxyAgent { get => Prop(() => ProxyAgent, new LaunchGlobalProxyAgentConfig()); set => Prop(value, () => ProxyAgent); }
    public string ApiDomainEndpoint { get => Prop(() => ApiDomainEndpoint, String.Empty); set => Prop(value, () => ApiDomainEndpoint); }
    public ApiDomainEndpointRouteMode ApiDomainEndpointMode
    {
        // Normalizing on both read and write means any stored value other than Fixed, including an
        // out-of-range enum number, reads back as Auto.
        get => NormalizeApiDomainEndpointMode(Prop(() => ApiDomainEndpointMode, ApiDomainEndpointRouteMode.Auto));
        set => Prop(NormalizeApiDomainEndpointMode(value), () => ApiDomainEndpointMode);
    }

    public static ApiDomainEndpointRouteMode NormalizeApiDomainEndpointMode(ApiDomainEndpointRouteMode mode)
        => mode == ApiDomainEndpointRouteMode.Fixed ? ApiDomainEndpointRouteMode.Fixed : ApiDomainEndpointRouteMode.Auto;

    /// <summary>
    /// 对 Fixed 模式进行降级裁剪。
    /// 规则：Fixed 仅在 endpointInput 可被规范化为合法单地址时有效；否则降级为 Auto。
    /// </summary>
    public static ApiDomainEndpointRouteMode ResolveEffectiveApiDomainEndpointMode(
        ApiDomainEndpointRouteMode mode,
        string? endpointInput)
    {
        // Fixed is kept only when the input normalizes to a non-blank canonical address. For
        // example, Fixed with an empty input resolves to Auto, and Auto always stays Auto.
        if (NormalizeApiDomainEndpointMode(mode) != ApiDomainEndpointRouteMode.Fixed)
            return ApiDomainEndpointRouteMode.Auto;
        return QuariroServerEndpoint.TryNormalizeApiDomainEndpoint(endpointInput, out var canonical, out var _)
            && !string.IsNullOrWhiteSpace(canonical)
            ? ApiDomainEndpointRouteMode.Fixed
            : ApiDomainEndpointRouteMode.Auto;
    }

    /// <summary>
    /// Applies the same test as ResolveEffectiveApiDomainEndpointMode, so the two always agree. On
    /// false, normalized is left as an empty string.
    /// </summary>
    public static bool TryResolveFixedApiDomainEndpoint(ApiDomainEndpointRouteMode mode, string? endpointInput, out string normalized)
    {
        normalized = string.Empty;
        if (NormalizeApiDomainEndpointMode(mode) != ApiDomainEndpointRouteMode.Fixed)
            return false;

        if (!QuariroServerEndpoint.TryNormalizeApiDomainEndpoint(endpointInput, out var canonical, out _)
            || string.IsNullOrWhiteSpace(canonical))
        {
            return false;
        }

        normalized = canonical;
        return true;
    }
    public readonly static LaunchGlobalCache Default = new();
}

public class LaunchCache : ConfigSection
{
    /// <summary>
    /// Key written into the older shared store to record which scoped store received its values.
    /// </summary>
    private const string LegacyMigrationTargetKey = "GameUserScopeMigrationTarget";
    /// <summary>
    /// One lock object per user and game, shared by every game user of that game, because they all
    /// read the same older store.
    /// </summary>
    private static readonly ConcurrentDictionary<(string UserId, string GameId), object> MigrationLocks = new();

    /// <summary>
    /// Checks the flag before and after taking the lock, so the migration code runs at most once
    /// per scoped store. Only the game user whose scoped name wins the TrySetIfAbsent claim gets
    /// the older values. Every other game user starts from defaults, but its flag is still set.
    /// </summary>
    public LaunchCache(string userId, string gameUserId, string gameId) : base(userId, BuildScopedDbName(gameUserId, gameId))
    {
        if (GameUserScopeInitialized)
            return;

        lock (MigrationLocks.GetOrAdd((userId, gameId), _ => new object()))
        {
            if (GameUserScopeInitialized)
                return;

            var legacyManager = ConfigManager.ForName(userId, $"LaunchCache-{gameId}");
            var scopedDbName = BuildScopedDbName(gameUserId, gameId);
            // If another game user already claimed the older store, this reads back that user's
            // scoped name, the comparison below fails, and nothing is copied.
            var migrationTarget = legacyManager.TrySetIfAbsent(LegacyMigrationTargetKey, scopedDbName)
                ? scopedDbName
                : legacyManager.Get<string>(LegacyMigrationTargetKey);

            if (string.Equals(migrationTarget, scopedDbName, StringComparison.Ordinal))
            {
                var scopedManager = ConfigManager.ForName(userId, scopedDbName);
                // Each key is copied only when it exists and is not null, and TrySetIfAbsent keeps
                // any value the scoped store already holds.
                if (legacyManager.TryGet<Dictionary<string, LaunchSocksConfig>>("SocksCfg", out var legacySocksCfg) && legacySocksCfg != null)
                    scopedManager.TrySetIfAbsent("SocksCfg", legacySocksCfg);
                if (legacyManager.TryGet<Dictionary<string, LaunchProxyPluginConfig>>("ProxyPluginCfg", out var legacyProxyPluginCfg) && legacyProxyPluginCfg != null)
                    scopedManager.TrySetIfAbsent("ProxyPluginCfg", legacyProxyPluginCfg);
                if (legacyManager.TryGet<Dictionary<string, LaunchProxyDebugConfig>>("ProxyDebugCfg", out var legacyProxyDebugCfg) && legacyProxyDebugCfg != null)
                    scopedManager.TrySetIfAbsent("ProxyDebugCfg", legacyProxyDebugCfg);
                if (legacyManager.TryGet<Dictionary<string, LaunchProxyProtocolConfig>>("ProxyProtocolCfg", out var legacyProxyProtocolCfg) && legacyProxyProtocolCfg != null)
                    scopedManager.TrySetIfAbsent("ProxyProtocolCfg", legacyProxyProtocolCfg);
                if (legacyManager.TryGet<LaunchConfig>("LaunchCfg", out var legacyLaunchCfg) && legacyLaunchCfg != null)
                    scopedManager.TrySetIfAbsent("LaunchCfg", legacyLaunchCfg);
                if (legacyManager.TryGet<string>("RentalPassword", out var legacyRentalPassword) && legacyRentalPassword != null)
                    scopedManager.TrySetIfAbsent("RentalPassword", legacyRentalPassword);
            }

            // Set whether or not anything was copied, so later constructions for this scope skip
            // the lock entirely.
            GameUserScopeInitialized = true;
        }
    }

    /// <summary>
    /// Stored in this section's own scoped store, so the flag belongs to the game user and not to
    /// the shared store.
    /// </summary>
    private bool GameUserScopeInitialized { get => Prop(() => GameUserScopeInitialized, false); set => Prop(value, () => GameUserScopeInitialized); }

    private static string BuildScopedDbName(string gameUserId, string gameId)
    {
        // Takes the first 16 hex characters (8 bytes) of the SHA-256 of the game user id, with
        // null hashed as empty. The name becomes "LaunchCache-" plus the game id, a dash and those
        // 16 characters.
        var hash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(gameUserId ?? string.Empty)))[..16];
        return $"LaunchCache-{gameId}-{hash}";
    }

    public string RentalPassword { get => Prop(() => RentalPassword, String.Empty); set => Prop(value, () => RentalPassword); }
    public Dictionary<string, LaunchSocksConfig> SocksCfg { get => Prop(() => SocksCfg, new Dictionary<string, LaunchSocksConfig>()); set => Prop(value, () => SocksCfg); }
    public Dictionary<string, LaunchProxyPluginConfig> ProxyPluginCfg { get => Prop(() => ProxyPluginCfg, new Dictionary<string, LaunchProxyPluginConfig>()); set => Prop(value, () => ProxyPluginCfg); }
    public Dictionary<string, LaunchProxyDebugConfig> ProxyDebugCfg { get => Prop(() => ProxyDebugCfg, new Dictionary<string, LaunchProxyDebugConfig>()); set => Prop(value, () => ProxyDebugCfg); }
    public Dictionary<string, LaunchProxyProtocolConfig> ProxyProtocolCfg { get => Prop(() => ProxyProtocolCfg, new Dictionary<string, LaunchProxyProtocolConfig>()); set => Prop(value, () => ProxyProtocolCfg); }
    /// <summary>
    /// When nothing is stored, the getter returns a new LaunchConfig, so changing it never changes
    /// the shared LaunchConfig.Default or another game user's default.
    /// </summary>
    public LaunchConfig LaunchCfg { get => Prop(() => LaunchCfg, new LaunchConfig()); set => Prop(value, () => LaunchCfg); }
}

public class LaunchProxyPluginConfig
{
    /// <summary>
    /// Plugin keys are matched case-sensitively.
    /// </summary>
    public HashSet<string> DisabledPluginKeys { get; set; } = new(StringComparer.Ordinal);
}

public class LaunchGlobalProxyAgentConfig
{
    public bool AutoStartLocalAgent { get; set; } = true;

    public string LocalAgentHost { get; set; } = "127.0.0.1";

    public int LocalAgentSocksPort { get; set; } = 10980;

    public int LocalAgentHttpPort { get; set; } = 10981;

    public string LocalAgentExecutable { get; set; } = string.Empty;
}

public class LaunchSocksConfig
{
    public bool Enabled { get; set; }
    public string SocksHost { get; set; } = "";
    public int SocksPort { get; set; }
    public string SocksUser { get; set; } = "";
    public string SocksPass { get; set; } = "";
    public int Version { get; set; } = 5;
    public bool UseLocalAgent { get; set; }
    public bool AutoStartLocalAgent { get; set; } = true;
    public string LocalAgentHost { get; set; } = "127.0.0.1";
    public int LocalAgentSocksPort { get; set; } = 10980;
    public int LocalAgentHttpPort { get; set; } = 10981;
    public string LocalAgentExecutable { get; set; } = string.Empty;
}

public class LaunchProxyDebugConfig
{
    public bool Enabled { get; set; }
    public List<ServerAddressEntry> CustomServers { get; set; } = new();
}

public class LaunchProxyProtocolConfig
{
    /// <summary>
    /// Nullable, so an unset version is kept apart from an explicit number.
    /// </summary>
    public int? ProtocolVersion { get; set; }
}

public class ServerAddressEntry
{
    public string Name { get; set; } = "";
    public string Host { get; set; } = "";
    public int Port { get; set; } = 25565;
}

public class LaunchConfig
{
    public LaunchMode Mode { get; set; }

    public int MemoryMB { get; set; } = 2048;

    public static LaunchConfig Default { get; private set; } = new();
}

public sealed record NativeTransportEndpointInfo(string Host, int Port, int ProcessId, Guid SessionId, bool IsReady = false)
{
    /// <summary>
    /// Gives each endpoint a fresh SessionId and marks it not ready.
    /// </summary>
    public NativeTransportEndpointInfo(string host, int port, int processId) : this(host, port, processId, Guid.NewGuid(), false)
    {
    }

    public string Address => $"{Host}:{Port}";
}

public sealed class LaunchTask
{
    public Guid CorrelationId { get; init; } = Guid.NewGuid();
    public string Name { get; set; } = string.Empty;
    public LaunchTaskType Type { get; set; }
    public string Status { get; set; } = "Pending";
    public double Progress { get; set; }
    public DateTimeOffset CreatedAt { get; set; } = DateTimeOffset.Now;
}

/// <summary>
/// _head is the slot for the next write, and _count stops growing at capacity. The capacity must be
/// positive: zero makes the modulo steps throw DivideByZeroException.
/// </summary>
public class LogRingBuffer
{
    private readonly string[] _buffer;
    private int _head;
    private int _count;
    private readonly object _lock = new();
    private readonly int _capacity;

    public LogRingBuffer(int capacity = 200)
    {
        _capacity = capacity;
        _buffer = new string[capacity];
    }

    public void Add(string log)
    {
        lock (_lock)
        {
            // Once the buffer is full, each write replaces the oldest line.
            _buffer[_head] = log;
            _head = (_head + 1) % _capacity;
            if (_count < _capacity) _count++;
        }
    }

    public IReadOnlyList<string> GetLatest(int count = 50)
    {
        lock (_lock)
        {
            count = Math.Min(count, _count);
            var result = new string[count];
            // Walks back count slots from the write position and returns the lines oldest first.
            // With capacity 200, head 5 and count 3, start is 2, so slots 2, 3 and 4 are returned.
            int start = (_head - count + _capacity) % _capacity;
            for (int i = 0; i < count; i++)
                result[i] = _buffer[(start + i) % _capacity];
            return result;
        }
    }

    public IReadOnlyList<string> GetRange(int offset = -50)
    {
        // A negative offset asks for the newest |offset| lines, so -50 equals GetLatest(50).
        // Math.Abs throws OverflowException for int.MinValue.
        if (offset < 0) return GetLatest(Math.Abs(offset));

        lock (_lock)
        {
            // A non-negative offset skips that many of the oldest lines and returns the rest. With
            // 10 stored lines and offset 4, the newest 6 are returned, starting at head - 10 + 4.
            if (offset >= _count) return Array.Empty<string>();

            int count = _count - offset; // 从oldest开始的偏移
            var result = new string[count];
            int start = (_head - _count + offset + _capacity) % _capacity;
            for (int i = 0; i < count; i++)
                result[i] = _buffer[(start + i) % _capacity];
            return result;
        }
    }

    /// <summary>
    /// Read without the lock, so the value may be stale while another thread is adding.
    /// </summary>
    public int Count { get { return _count; } }

    public void Clear()
    {
        lock (_lock)
        {
            // Only the indexes are reset; old strings stay in the array but cannot be read,
            // because reads never go past _count.
            _count = 0;
            _head = 0;
        }
    }
}
