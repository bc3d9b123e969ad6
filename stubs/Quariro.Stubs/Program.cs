using Quariro.Stubs;

var server = await StubServer.StartAsync(args);
Console.WriteLine($"chat hub (gRPC, h2c): {server.GrpcUrl}");
Console.WriteLine($"web API and account server (HTTP): {server.HttpUrl}");
Console.WriteLine($"SOCKS5: 127.0.0.1:{server.SocksPort}");
await server.App.WaitForShutdownAsync();
