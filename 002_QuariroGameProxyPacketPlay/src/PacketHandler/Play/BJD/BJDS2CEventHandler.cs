using System.Runtime.CompilerServices;
using Quariro.Game.Proxy.PacketHandler.Play.PluginMessage;

namespace Quariro.Game.Proxy.PacketHandler.Play.BJD;

/// <summary>
/// Handles the BJD server's server-to-client event plugin messages. Its module initializer
/// registers the plugin with PluginMessageHandlerFactory.
/// </summary>
public static class BJDS2CEventHandler
{
    public const string Key = "bjd.s2c.event";

#pragma warning disable CA2255 // registering the plugin when this library loads is the point
    [ModuleInitializer]
#pragma warning restore CA2255
    internal static void Register()
    {
        PluginMessageHandlerFactory.Register(new PluginDescriptor(
            Key,
            "BJD 事件",
            "处理 BJD 服务器下发的事件插件消息"));
    }
}
