namespace Quariro.Thrid.State;
/// <summary>
/// 启动模式
/// </summary>
public enum LaunchMode
{
    /// <summary>只启动代理</summary>
    ProxyOnly,
    /// <summary>启动代理和客户端</summary>
    ProxyAndClient,
    /// <summary>只启动客户端</summary>
    ClientOnly,
}

/// <summary>
/// 启动器任务类型：
/// - Download：补丁下载；
/// - Install： 补丁安装；
/// </summary>
public enum LaunchTaskType
{
    /// <summary>
    /// 下载
    /// </summary>
    Download,
    /// <summary>
    /// 安装
    /// </summary>
    Install,
}
