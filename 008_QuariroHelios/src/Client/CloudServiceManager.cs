using Quariro.Helios.Game;
using Quariro.IrcService.Client;

namespace Quariro.Helios.Client;

/// <summary>
/// Creates JoinGameAuthService.CloudClient once, over the chat hub named in HeliosSettings
/// (IrcEndpoint, IrcTokenSecret).
/// </summary>
public static class CloudServiceManager
{
    private static readonly SemaphoreSlim Gate = new(1, 1);

    /// <summary>Starts EnsureCloudServiceAsync without waiting; a failure is retried by the next call.</summary>
    public static void TriggerInitialize()
        => EnsureCloudServiceAsync().ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);

    public static async Task EnsureCloudServiceAsync()
    {
        if (JoinGameAuthService.CloudClient != null) return;
        await Gate.WaitAsync();
        try
        {
            if (JoinGameAuthService.CloudClient != null) return;
            var settings = HeliosSettings.Current;
            JoinGameAuthService.CloudClient = new CloudClient(new IrcHubGrpcClient(new IrcClientOptions
            {
                Endpoint = HeliosSettings.Require(settings.IrcEndpoint, nameof(HeliosSettings.IrcEndpoint)),
                TokenSecret = HeliosSettings.Require(settings.IrcTokenSecret, nameof(HeliosSettings.IrcTokenSecret)),
            }));
        }
        finally
        {
            Gate.Release();
        }
    }
}
