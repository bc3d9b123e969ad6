using System.Runtime.CompilerServices;
using Quariro.Game.Proxy.PacketHandler.Play.BJD;
using Quariro.Game.Proxy.PacketHandler.Play.PluginMessage;

namespace Quariro.Tests.Proxy;

public class PluginDescriptorTests
{
    [Fact]
    public void Lists_the_BJD_plugin_once_its_module_initializer_ran()
    {
        RuntimeHelpers.RunModuleConstructor(typeof(BJDS2CEventHandler).Module.ModuleHandle);

        var descriptor = Assert.Single(PluginMessageHandlerFactory.GetPluginDescriptors("game", "1.20.1"),
            d => d.Key == BJDS2CEventHandler.Key);
        Assert.False(string.IsNullOrWhiteSpace(descriptor.DisplayName));
    }
}
