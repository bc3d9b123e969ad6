/*
 * Stand-in for the game client and its Java runtime. Built as an executable named "java" and put
 * into bin/ of the runtime folder, it is started by the launch exactly as the real runtime would
 * be (java -Xmx<n>M -cp <classpath> <main class> ... --server <host> --port <port>). It prints
 * what it was given, connects to the given address over TCP, and stays up until it is killed.
 */
using System.Net.Sockets;

Console.WriteLine($"game client stand-in (pid {Environment.ProcessId}): {string.Join(' ', args)}");

string? host = null;
int port = 0;
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--server") host = args[i + 1];
    else if (args[i] == "--port") int.TryParse(args[i + 1], out port);
}

using var client = new TcpClient();
if (host is not null && port > 0)
{
    try
    {
        await client.ConnectAsync(host, port);
        Console.WriteLine($"connected to {host}:{port}");
    }
    catch (Exception ex)
    {
        Console.WriteLine($"could not connect to {host}:{port}: {ex.Message}");
    }
}

await Task.Delay(Timeout.Infinite);
