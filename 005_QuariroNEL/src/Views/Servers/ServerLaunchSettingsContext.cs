/*
 * Three separate classes hold the same three settable properties, which are never initialized, so
 * each stays null until a caller assigns it.
 */
namespace Quariro.NEL.Views.Servers
{
    public class ServerLaunchSettingsContext
    {
        public ServerItem Server { get; set; }
        public Helios.Client.ThridManager Manager { get; set; }
        public string RoleName { get; set; }
    }

    /// <summary>
    /// These classes share no base type, so a property added or changed in one must be repeated in
    /// the others by hand.
    /// </summary>
    public class ServerModContext
    {
        public ServerItem Server { get; set; }
        public Helios.Client.ThridManager Manager { get; set; }
        public string RoleName { get; set; }
    }

    public class ServerPluginContext
    {
        public ServerItem Server { get; set; }
        public Helios.Client.ThridManager Manager { get; set; }
        public string RoleName { get; set; }
    }
}
