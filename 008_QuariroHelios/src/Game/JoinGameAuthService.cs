using System.Collections.Concurrent;
using Quariro.Common.Cloud.V2;
using Quariro.IrcService.Client;

namespace Quariro.Helios.Game;

public static class JoinGameAuthService
{
    /// <summary>Null until CloudServiceManager has created it.</summary>
    public static CloudClient? CloudClient { get; internal set; }
}

/// <summary>A chat subscription; Cursor is the last sequence id PollIrcAsync has handed out.</summary>
public sealed class IrcSubscriptionContext
{
    public required string SubscriptionId { get; init; }
    public required string UserId { get; init; }
    public required string ServerId { get; init; }
    public required IReadOnlyList<IrcChannelDescriptor> Channels { get; init; }
    public long Cursor { get; internal set; }
    internal SemaphoreSlim PollGate { get; } = new(1, 1);
}

/// <summary>
/// The app's chat calls over IrcHubGrpcClient. Each subscription keeps its backlog cursor, so
/// every poll returns only messages no earlier poll of it returned.
/// </summary>
public sealed class CloudClient(IrcHubGrpcClient irc)
{
    private readonly ConcurrentDictionary<string, IrcSubscriptionContext> _subscriptions = new(StringComparer.Ordinal);

    public async Task<IrcSubscriptionContext> SubscribeIrcAsync(string userId, string username, string serverId,
        IReadOnlyCollection<IrcChannelDescriptor> channels, CancellationToken ct = default)
    {
        var reply = await irc.UpsertSubscriptionAsync(Guid.NewGuid().ToString("N"), userId, username, serverId, channels, false, ct);
        if (!reply.Accepted)
            throw new InvalidOperationException(string.IsNullOrEmpty(reply.Info) ? "subscription refused" : reply.Info);
        var context = new IrcSubscriptionContext
        {
            SubscriptionId = reply.SubscriptionId,
            UserId = userId,
            ServerId = serverId,
            Channels = channels.ToList(),
        };
        _subscriptions[context.SubscriptionId] = context;
        return context;
    }

    public async Task<IReadOnlyList<IrcMessage>> PollIrcAsync(string subscriptionId, int maxItems, CancellationToken ct = default)
    {
        if (!_subscriptions.TryGetValue(subscriptionId, out var context))
            throw new InvalidOperationException("unknown subscription " + subscriptionId);
        // One poll at a time per subscription, so two polls never read from the same cursor.
        await context.PollGate.WaitAsync(ct);
        try
        {
            var result = await irc.GetBacklogAsync(subscriptionId, context.Cursor, maxItems, ct);
            context.Cursor = Math.Max(context.Cursor, result.SequenceCursor);
            return result.Messages;
        }
        finally
        {
            context.PollGate.Release();
        }
    }

    public Task PublishIrcAsync(IrcMessage message, CancellationToken ct = default) => irc.PublishAsync(message, ct);

    public async Task UnsubscribeIrcAsync(string subscriptionId, CancellationToken ct = default)
    {
        _subscriptions.TryRemove(subscriptionId, out _);
        await irc.CloseSubscriptionAsync(subscriptionId, ct);
    }
}
