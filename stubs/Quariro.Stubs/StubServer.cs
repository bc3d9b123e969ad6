// Stand-in: one loopback server program hosting the stand-ins of the chat hub, the game platform's
// web API, the account server and a SOCKS5 server, all in memory. Not the real servers; see README
// "Stand-ins".
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace Quariro.Stubs;

public sealed partial class StubServer : IAsyncDisposable
{
    public required WebApplication App { get; init; }

    /// <summary>Cleartext HTTP/2 (h2c) base address: the chat hub's gRPC endpoint.</summary>
    public required string GrpcUrl { get; init; }

    /// <summary>HTTP/1.1 base address: the web API and account server routes.</summary>
    public required string HttpUrl { get; init; }

    /// <summary>Port of the SOCKS5 stand-in.</summary>
    public int SocksPort { get; init; }

    /// <summary>
    /// Starts the stand-ins on 127.0.0.1. Settings come from args (--GrpcPort=5100 --HttpPort=5101
    /// --Socks:Port=5102 --Irc:TokenSecret=...); port 0 picks a free port.
    /// </summary>
    public static async Task<StubServer> StartAsync(params string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var grpcPort = builder.Configuration.GetValue("GrpcPort", 0);
        var httpPort = builder.Configuration.GetValue("HttpPort", 0);
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.Listen(IPAddress.Loopback, grpcPort, o => o.Protocols = HttpProtocols.Http2);
            kestrel.Listen(IPAddress.Loopback, httpPort, o => o.Protocols = HttpProtocols.Http1);
        });
        ConfigureIrc(builder);
        ConfigureWebApi(builder);
        ConfigureAccount(builder);
        ConfigureSocks(builder);

        var app = builder.Build();
        MapIrc(app);
        MapWebApi(app);
        MapAccount(app);
        MapSocks(app);
        await app.StartAsync();

        var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.ToList();
        var socksPort = ((IPEndPoint)app.Services.GetRequiredService<TcpListener>().LocalEndpoint).Port;
        return new StubServer { App = app, GrpcUrl = addresses[0], HttpUrl = addresses[1], SocksPort = socksPort };
    }

    static partial void ConfigureIrc(WebApplicationBuilder builder);
    static partial void MapIrc(WebApplication app);
    static partial void ConfigureWebApi(WebApplicationBuilder builder);
    static partial void MapWebApi(WebApplication app);
    static partial void ConfigureAccount(WebApplicationBuilder builder);
    static partial void MapAccount(WebApplication app);
    static partial void ConfigureSocks(WebApplicationBuilder builder);
    static partial void MapSocks(WebApplication app);

    public async ValueTask DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }
}
