using System.Net;
using System.Net.Sockets;
using Quariro.Game.Proxy;

namespace Quariro.Tests.Proxy;

public class CSProxyServerTests
{
    private static async Task<byte[]> ReadExactlyAsync(Socket socket, int count)
    {
        var buffer = new byte[count];
        var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        for (int read = 0; read < count;)
        {
            int n = await socket.ReceiveAsync(buffer.AsMemory(read), SocketFlags.None, cts.Token);
            Assert.NotEqual(0, n);
            read += n;
        }
        return buffer;
    }

    private static int DeadPort()
    {
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    [Fact]
    public async Task Relays_both_ways_falls_over_to_the_next_address_and_stops()
    {
        using var upstream = new TcpListener(IPAddress.Loopback, 0);
        upstream.Start();
        var livePort = (ushort)((IPEndPoint)upstream.LocalEndpoint).Port;
        var deadPort = (ushort)DeadPort();

        using var proxy = new CSProxyServer
        {
            ServerIP = "127.0.0.1",
            ServerPort = deadPort,
            SourceServerAddresses = [("127.0.0.1", deadPort), ("127.0.0.1", livePort)],
            PlayerName = "Steve"
        };
        proxy.Start();
        Assert.True(proxy.Running);
        Assert.NotEqual(0, proxy.ProxyServerPort);

        using var client = new Socket(SocketType.Stream, ProtocolType.Tcp);
        await client.ConnectAsync(IPAddress.Loopback, proxy.ProxyServerPort);
        using var server = await upstream.AcceptSocketAsync();

        await client.SendAsync(new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, await ReadExactlyAsync(server, 3));
        await server.SendAsync(new byte[] { 9, 8 });
        Assert.Equal(new byte[] { 9, 8 }, await ReadExactlyAsync(client, 2));
        Assert.Equal((1, livePort), (proxy.CurrentSourceAddressIndex, proxy.ServerPort));

        await proxy.StopAsync();

        Assert.False(proxy.Running);
        using var late = new Socket(SocketType.Stream, ProtocolType.Tcp);
        await Assert.ThrowsAnyAsync<SocketException>(() => late.ConnectAsync(IPAddress.Loopback, proxy.ProxyServerPort));
        // The relayed session is closed as well: the upstream sees the end of the stream or a reset.
        var closed = await Record.ExceptionAsync(async () => Assert.Equal(0, await server.ReceiveAsync(new byte[1])));
        Assert.True(closed is null or SocketException);
    }

    [Fact]
    public async Task Closes_the_client_when_no_address_answers_and_keeps_listening()
    {
        var deadPort = (ushort)DeadPort();
        using var proxy = new CSProxyServer
        {
            ServerIP = "127.0.0.1", ServerPort = deadPort, SourceServerAddresses = [("127.0.0.1", deadPort)]
        };
        proxy.Start();

        using var client = new Socket(SocketType.Stream, ProtocolType.Tcp);
        await client.ConnectAsync(IPAddress.Loopback, proxy.ProxyServerPort);

        var closed = await Record.ExceptionAsync(async () => Assert.Equal(0, await client.ReceiveAsync(new byte[1])));
        Assert.True(closed is null or SocketException);
        Assert.True(proxy.Running);
        Assert.Equal(0, proxy.CurrentSourceAddressIndex);
    }
}
