/*
 * Settable holder for server URLs and a list of auth server addresses; strings default to empty
 * and the list to an empty list, so an unfilled instance holds no nulls.
 */
using System.Collections.Generic;

namespace WebSrv.Abstractions.Launcher;
public sealed class ServerConfig
{
    public string WebServerUrl { get; set; } = string.Empty;
    public string WebServerGrayUrl { get; set; } = string.Empty;
    public string CoreServerUrl { get; set; } = string.Empty;
    public string AuthServerUrl { get; set; } = string.Empty;
    public string ApiGatewayUrl { get; set; } = string.Empty;
    public List<ServerAddress> AuthServerList { get; set; } = new();

    /// <summary>
    /// IspEnabled and Status are plain integers with no range enforced here.
    /// </summary>
    public sealed class ServerAddress
    {
        public string IP { get; set; } = string.Empty;
        public int Port { get; set; }
        public int IspEnabled { get; set; }
        public int Status { get; set; }
    }
}
