namespace Quariro.Thrid.State;

/// <summary>
/// ApiDomain 路由模式:
/// - Auto: 自动路由至本地各个引擎的文件侦听服务器
/// - Fixed: 路由至技能树自己的文件侦听服务器
/// </summary>
public enum ApiDomainEndpointRouteMode
{
    /// <summary>
    /// 自动
    /// </summary>
    Auto,
    /// <summary>
    /// 固定路由
    /// </summary>
    Fixed,
}
