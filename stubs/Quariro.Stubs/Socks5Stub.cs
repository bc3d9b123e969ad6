// Stand-in: a SOCKS5 server (RFC 1928, CONNECT only; other commands get reply 7) on
// 127.0.0.1:--Socks:Port (0 picks a free port). With --Socks:User set it takes only
// username/password (RFC 1929) and checks them against --Socks:User/--Socks:Password; else no
// authentication. It connects to the target for real and relays both ways. See README "Stand-ins".
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Quariro.Stubs;

public sealed partial class StubServer
{
    static partial void ConfigureSocks(WebApplicationBuilder builder)
    {
        var port = builder.Configuration.GetValue("Socks:Port", 0);
        builder.Services.AddSingleton(_ => new TcpListener(IPAddress.Loopback, port));
    }

    static partial void MapSocks(WebApplication app)
    {
        var listener = app.Services.GetRequiredService<TcpListener>();
        var (user, password) = (app.Configuration["Socks:User"], app.Configuration["Socks:Password"] ?? "");
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch { return; }
                _ = SocksSessionAsync(client, user, password);
            }
        });
    }

    private static async Task SocksSessionAsync(TcpClient client, string? user, string password)
    {
        using var _ = client;
        using var target = new TcpClient();
        var s = client.GetStream();
        try
        {
            var greeting = await ReadBytesAsync(s, 2);
            byte method = string.IsNullOrEmpty(user) ? (byte)0 : (byte)2;
            var offered = (await ReadBytesAsync(s, greeting[1])).Contains(method);
            await s.WriteAsync(new byte[] { 5, offered ? method : (byte)0xFF });
            if (greeting[0] != 5 || !offered)
                return;
            if (method == 2)
            {
                var name = await ReadBytesAsync(s, (await ReadBytesAsync(s, 2))[1]);
                var pass = await ReadBytesAsync(s, (await ReadBytesAsync(s, 1))[0]);
                var ok = Encoding.UTF8.GetString(name) == user && Encoding.UTF8.GetString(pass) == password;
                await s.WriteAsync(new byte[] { 1, (byte)(ok ? 0 : 1) });
                if (!ok)
                    return;
            }
            var request = await ReadBytesAsync(s, 4);
            var host = request[3] switch
            {
                1 => new IPAddress(await ReadBytesAsync(s, 4)).ToString(),
                4 => new IPAddress(await ReadBytesAsync(s, 16)).ToString(),
                3 => Encoding.ASCII.GetString(await ReadBytesAsync(s, (await ReadBytesAsync(s, 1))[0])),
                _ => null,
            };
            var port = await ReadBytesAsync(s, 2);
            byte code = host is null ? (byte)8 : request[1] != 1 ? (byte)7 : (byte)0;
            if (code == 0)
            {
                try { await target.ConnectAsync(host!, port[0] << 8 | port[1]); }
                catch { code = 5; }
            }
            await s.WriteAsync(new byte[] { 5, code, 0, 1, 0, 0, 0, 0, 0, 0 });
            if (code == 0)
                await Task.WhenAll(PumpAsync(client, target), PumpAsync(target, client));
        }
        catch
        {
        }
    }

    private static async Task<byte[]> ReadBytesAsync(Stream stream, int count)
    {
        var buffer = new byte[count];
        await stream.ReadExactlyAsync(buffer);
        return buffer;
    }

    /// <summary>Copies one direction, then tells the other side no more data follows.</summary>
    private static async Task PumpAsync(TcpClient from, TcpClient to)
    {
        try
        {
            await from.GetStream().CopyToAsync(to.GetStream());
            to.Client.Shutdown(SocketShutdown.Send);
        }
        catch
        {
            from.Close();
            to.Close();
        }
    }
}
