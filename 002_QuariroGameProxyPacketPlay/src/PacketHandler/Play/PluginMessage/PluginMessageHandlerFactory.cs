namespace Quariro.Game.Proxy.PacketHandler.Play.PluginMessage;

/// <summary>
/// A plugin the proxy can apply to a game's plugin messages; the key is what a role's
/// DisabledPluginKeys names.
/// </summary>
public sealed record PluginDescriptor(string Key, string DisplayName, string Description);

/// <summary>
/// Holds the plugins registered by their handlers' module initializers.
/// </summary>
public static class PluginMessageHandlerFactory
{
    private static readonly object Lock = new();
    private static readonly List<PluginDescriptor> Descriptors = [];

    /// <summary>
    /// Adds a descriptor, replacing an earlier one with the same key.
    /// </summary>
    public static void Register(PluginDescriptor descriptor)
    {
        lock (Lock)
        {
            Descriptors.RemoveAll(d => d.Key == descriptor.Key);
            Descriptors.Add(descriptor);
        }
    }

    public static List<PluginDescriptor> GetPluginDescriptors(string gameId, string gameVersion)
    {
        lock (Lock)
        {
            return Descriptors.ToList();
        }
    }
}
