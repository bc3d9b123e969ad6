using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Quariro.Game.Proxy;

/// <summary>
/// The local game proxy of one role: listens on ProxyServerIP:ProxyServerPort and relays each game
/// client connection byte for byte to ServerIP:ServerPort. When that connect fails it tries the
/// next entries of SourceServerAddresses after CurrentSourceAddressIndex (wrapping), and the one
/// that answers becomes the current server. With SocksHost set, every such connect goes through
/// that SOCKS5 server (CONNECT, RFC 1928; username/password, RFC 1929, when SocksUser is set).
/// It only relays bytes: with no game-protocol layer, a role's saved protocol
/// version and disabled plugins change nothing.
/// </summary>
public sealed class CSProxyServer : IDisposable
{
    private readonly object _lock = new();
    private readonly ConcurrentDictionary<Socket, byte> _sockets = new();
    private Socket? _listener;

    public string ProxyServerIP { get; set; } = IPAddress.Loopback.ToString();

    /// <summary>
    /// Port to listen on; 0 picks a free one, which Start writes back here.
    /// </summary>
    public int ProxyServerPort { get; set; }

    public string? PlayerName { get; set; }

    public string ServerIP { get; set; } = "";

    public int ServerPort { get; set; }

    public List<(string, ushort)> SourceServerAddresses { get; set; } = [];

    public int CurrentSourceAddressIndex { get; set; }

    /// <summary>SOCKS5 server the game server is reached through; null or empty connects directly.</summary>
    public string? SocksHost { get; set; }

    public int SocksPort { get; set; }

    /// <summary>With a user, username/password authentication; otherwise none.</summary>
    public string? SocksUser { get; set; }

    public string? SocksPass { get; set; }

    public bool Running { get; private set; }

    public void Start()
    {
        lock (_lock)
        {
            if (Running)
                return;
            var ip = IPAddress.Parse(ProxyServerIP);
            var listener = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                listener.Bind(new IPEndPoint(ip, ProxyServerPort));
                listener.Listen();
            }
            catch
            {
                listener.Dispose();
                throw;
            }
            ProxyServerPort = ((IPEndPoint)listener.LocalEndPoint!).Port;
            _listener = listener;
            Running = true;
            _ = AcceptLoopAsync(listener);
        }
    }

    /// <summary>
    /// Stops listening. With keepSessions the connections already relayed run on until either side
    /// closes them; otherwise they are closed too.
    /// </summary>
    public Task StopAsync(bool keepSessions = false)
    {
        lock (_lock)
        {
            Running = false;
            _listener?.Dispose();
            _listener = null;
            if (!keepSessions)
            {
                foreach (var socket in _sockets.Keys)
                    socket.Dispose();
            }
        }
        return Task.CompletedTask;
    }

    public void Dispose() => StopAsync().GetAwaiter().GetResult();

    private async Task AcceptLoopAsync(Socket listener)
    {
        while (true)
        {
            Socket client;
            try
            {
                client = await listener.AcceptAsync();
            }
            catch
            {
                lock (_lock)
                {
                    if (_listener == listener)
                    {
                        Running = false;
                        _listener = null;
                        listener.Dispose();
                    }
                }
                return;
            }
            _ = RelayAsync(client);
        }
    }

    private async Task RelayAsync(Socket client)
    {
        _sockets[client] = 0;
        Socket? upstream = null;
        try
        {
            upstream = await ConnectUpstreamAsync();
            if (upstream is null)
                return;
            _sockets[upstream] = 0;
            await Task.WhenAll(PumpAsync(client, upstream), PumpAsync(upstream, client));
        }
        finally
        {
            _sockets.TryRemove(client, out _);
            client.Dispose();
            if (upstream is not null)
            {
                _sockets.TryRemove(upstream, out _);
                upstream.Dispose();
            }
        }
    }

    private async Task<Socket?> ConnectUpstreamAsync()
    {
        var first = await TryConnectAsync(ServerIP, ServerPort);
        if (first is not null)
            return first;

        var addresses = SourceServerAddresses ?? [];
        for (int i = 1; i <= addresses.Count; i++)
        {
            int index = (CurrentSourceAddressIndex + i) % addresses.Count;
            var (host, port) = addresses[index];
            var socket = await TryConnectAsync(host, port);
            if (socket is null)
                continue;
            CurrentSourceAddressIndex = index;
            ServerIP = host;
            ServerPort = port;
            return socket;
        }
        return null;
    }

    private async Task<Socket?> TryConnectAsync(string host, int port)
    {
        var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
        try
        {
            if (string.IsNullOrEmpty(SocksHost))
            {
                await socket.ConnectAsync(host, port);
                return socket;
            }
            await socket.ConnectAsync(SocksHost, SocksPort);
            if (await SocksConnectAsync(socket, host, port))
                return socket;
        }
        catch
        {
        }
        socket.Dispose();
        return null;
    }

    /// <summary>
    /// Asks the SOCKS5 server on the connected socket to CONNECT to host:port; true when it grants it.
    /// </summary>
    private async Task<bool> SocksConnectAsync(Socket socket, string host, int port)
    {
        byte method = string.IsNullOrEmpty(SocksUser) ? (byte)0 : (byte)2;
        await socket.SendAsync(new byte[] { 5, 1, method });
        if ((await ReadAsync(socket, 2))[1] != method)
            return false;
        if (method == 2)
        {
            var user = Encoding.UTF8.GetBytes(SocksUser!);
            var pass = Encoding.UTF8.GetBytes(SocksPass ?? "");
            await socket.SendAsync((byte[])[1, (byte)user.Length, .. user, (byte)pass.Length, .. pass]);
            if ((await ReadAsync(socket, 2))[1] != 0)
                return false;
        }
        var name = Encoding.ASCII.GetBytes(host);
        byte[] address = IPAddress.TryParse(host, out var ip)
            ? [(byte)(ip.AddressFamily == AddressFamily.InterNetwork ? 1 : 4), .. ip.GetAddressBytes()]
            : [3, (byte)name.Length, .. name];
        await socket.SendAsync((byte[])[5, 1, 0, .. address, (byte)(port >> 8), (byte)port]);
        var reply = await ReadAsync(socket, 4);
        if (reply[1] != 0)
            return false;
        // The bound address (IPv4, IPv6 or a name after its length byte) and port are not needed.
        var length = reply[3] switch { 1 => 4, 4 => 16, 3 => (await ReadAsync(socket, 1))[0], _ => -1 };
        if (length < 0)
            return false;
        await ReadAsync(socket, length + 2);
        return true;
    }

    private static async Task<byte[]> ReadAsync(Socket socket, int count)
    {
        var buffer = new byte[count];
        for (int read = 0, n; read < count; read += n)
        {
            if ((n = await socket.ReceiveAsync(buffer.AsMemory(read))) == 0)
                throw new SocketException((int)SocketError.ConnectionReset);
        }
        return buffer;
    }

    /// <summary>
    /// Copies one direction; at its end the other side is told no more data follows. An error
    /// closes both sockets, which ends the other direction too.
    /// </summary>
    private static async Task PumpAsync(Socket from, Socket to)
    {
        var buffer = new byte[16 * 1024];
        try
        {
            int read;
            while ((read = await from.ReceiveAsync(buffer)) > 0)
                await to.SendAsync(buffer.AsMemory(0, read));
            to.Shutdown(SocketShutdown.Send);
        }
        catch
        {
            from.Dispose();
            to.Dispose();
        }
    }
}
