using Quariro.Stubs;

var server = await StubServer.StartAsync(args);
Console.WriteLine($"chat hub (gRPC, h2c): {server.GrpcUrl}");
Console.WriteLine($"web API and account server (HTTP): {server.HttpUrl}");
await server.App.WaitForShutdownAsync();
