/*
 * Holds the outcome of one launch attempt: success, error text, token and process id, plus the
 * live proxy, process and exit-cleanup task, which JsonIgnore keeps out of JSON serialization.
 */
namespace Quariro.Thrid.Game;

/// <summary>
/// Outcome of a launch attempt; when Success is false, ErrorMessage carries the reason.
/// </summary>
public class LaunchResult
{
    public bool Success { get; set; }
    public string? ErrorMessage { get; set; }
    public string? AccessToken { get; set; }
    /// <summary>
    /// Nullable, so a result can carry no process id.
    /// </summary>
    public int? ProcessId { get; set; }
    public bool NativeTransportEnabled { get; set; }

    /// <summary>
    /// 启动过程中创建的代理实例（用于 sidecar 模式保持 ProtocolProxy 进程存活）。
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public object? ProxyInstance { get; set; }

    /// <summary>
    /// 启动过程中创建的游戏进程实例（用于客户端退出后的账号解锁等生命周期收尾）。
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public System.Diagnostics.Process? ProcessInstance { get; set; }

    /// <summary>
    /// 限制解锁、代理释放等游戏退出后的自动收尾任务（用于避免作用域结束时过早取消退出码等待）。
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public Task? ProcessExitCleanupTask { get; set; }
}
