namespace Quariro.Thrid.State
{
    /// <summary>
    /// Auto is 0, so a default-initialised value selects automatic routing.
    /// </summary>
    public enum ApiDomainEndpointRouteMode
    {
        Auto = 0,
        Fixed = 1,  // 始终使用固定连接
    }

    // 启动模式
    public enum LaunchMode
    {
        /// <summary>
        /// Values are set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        ProxyOnly = 0,        // 仅启动代理服务
        ProxyAndClient = 1,   // 启动代理服务并启动游戏客户端
        ClientOnly = 2,       // 仅启动游戏客户端
    }

    // 启动任务表示
    public enum LaunchTaskType
    {
        Download = 0,  // 下载任务
        Install = 1,   // 安装任务
    }
}
