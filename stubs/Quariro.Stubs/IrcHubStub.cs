// Stand-in: a small in-memory replacement of the chat hub (gRPC IrcHub), not the real server.
// It keeps subscriptions, numbers messages, serves backlog batches and online counts, pushes
// published messages to open streams, and checks tokens the way IrcTokenUtility signs them:
// base64url HMAC-SHA256 of "subject:issuedAt" with --Irc:TokenSecret.
using System.Security.Cryptography;
using System.Text;
using System.Threading.Channels;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Quariro.Common.Cloud.V2;
using Quariro.IrcService.Contracts;

namespace Quariro.Stubs;

public sealed partial class StubServer
{
    static partial void ConfigureIrc(WebApplicationBuilder builder)
    {
        builder.Services.AddGrpc();
        builder.Services.AddSingleton<IrcHubStub>();
    }

    static partial void MapIrc(WebApplication app) => app.MapGrpcService<IrcHubStub>();
}

public sealed class IrcHubStub(IConfiguration configuration) : IrcHub.IrcHubBase
{
    /// <summary>The backlog the client reads is cut into batches of this many messages.</summary>
    private const int BatchSize = 32;
    private const int MaxKept = 1000;
    private static readonly TimeSpan TokenSkew = TimeSpan.FromMinutes(5);

    private sealed class Subscription
    {
        public required string Id { get; init; }
        public required string UserId { get; set; }
        public string ServerId { get; set; } = "";
        public HashSet<(IrcChannelType, string)> Channels { get; set; } = [];
        public List<Channel<StreamResponse>> Streams { get; } = [];
    }

    private readonly object gate = new();
    private readonly Dictionary<string, Subscription> subscriptions = new(StringComparer.Ordinal);
    private readonly List<IrcMessage> messages = [];
    private long lastSequence;

    public override Task<UpsertSubscriptionReply> UpsertSubscription(UpsertSubscriptionRequest request, ServerCallContext context)
    {
        CheckToken(request.Token, request.IssuedAt, request.UserId);
        lock (gate)
        {
            if (subscriptions.TryGetValue(request.SubscriptionId, out var existing) && existing.UserId != request.UserId)
            {
                throw new RpcException(new Status(StatusCode.PermissionDenied, "subscription belongs to another user"));
            }
            var subscription = existing ?? new Subscription { Id = request.SubscriptionId, UserId = request.UserId };
            subscription.ServerId = request.ServerId;
            subscription.Channels = request.Channels.Select(c => (c.ChannelType, c.ChannelKey)).ToHashSet();
            subscriptions[subscription.Id] = subscription;
        }
        return Task.FromResult(new UpsertSubscriptionReply
        {
            Accepted = true,
            SubscriptionId = request.SubscriptionId,
            HeartbeatIntervalMs = 15000
        });
    }

    public override Task<CloseSubscriptionReply> CloseSubscription(CloseSubscriptionRequest request, ServerCallContext context)
    {
        CheckToken(request.Token, request.IssuedAt, request.SubscriptionId);
        Subscription? closed;
        lock (gate)
        {
            subscriptions.Remove(request.SubscriptionId, out closed);
        }
        if (closed is null)
        {
            return Task.FromResult(new CloseSubscriptionReply { Accepted = false, Info = "unknown subscription" });
        }
        lock (closed.Streams)
        {
            closed.Streams.ForEach(s => s.Writer.TryComplete());
        }
        return Task.FromResult(new CloseSubscriptionReply { Accepted = true });
    }

    public override Task<PublishReply> Publish(PublishRequest request, ServerCallContext context)
    {
        var message = request.Message?.Clone() ?? throw new RpcException(new Status(StatusCode.InvalidArgument, "message missing"));
        CheckToken(request.Token, request.IssuedAt, message.SenderUserId);
        List<(string SubscriptionId, Channel<StreamResponse> Stream)> targets;
        lock (gate)
        {
            message.SequenceId = ++lastSequence;
            if (string.IsNullOrEmpty(message.MessageId))
            {
                message.MessageId = Guid.NewGuid().ToString("N");
            }
            if (message.Timestamp == 0)
            {
                message.Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }
            messages.Add(message);
            if (messages.Count > MaxKept)
            {
                messages.RemoveRange(0, messages.Count - MaxKept);
            }
            targets = subscriptions.Values
                .Where(s => s.Channels.Contains((message.ChannelType, message.ChannelKey)))
                .SelectMany(s => { lock (s.Streams) return s.Streams.Select(stream => (s.Id, stream)).ToList(); })
                .ToList();
        }
        foreach (var (subscriptionId, stream) in targets)
        {
            stream.Writer.TryWrite(Batch(subscriptionId, [message]));
        }
        return Task.FromResult(new PublishReply { Accepted = true, SequenceId = message.SequenceId });
    }

    public override async Task GetBacklog(GetBacklogRequest request, IServerStreamWriter<StreamResponse> responseStream, ServerCallContext context)
    {
        CheckToken(request.Token, request.IssuedAt, request.SubscriptionId);
        var subscription = Find(request.SubscriptionId);
        foreach (var batch in Backlog(subscription, request.FromSequence, Math.Max(1, request.MaxBatches) * BatchSize).Chunk(BatchSize))
        {
            await responseStream.WriteAsync(Batch(subscription.Id, batch));
        }
    }

    public override Task<GetOnlineStatsReply> GetOnlineStats(GetOnlineStatsRequest request, ServerCallContext context)
    {
        CheckToken(request.Token, request.IssuedAt, request.SubscriptionId);
        var subscription = Find(request.SubscriptionId);
        // A blank server id counts the caller's own server; a user with several subscriptions
        // counts once.
        var serverId = string.IsNullOrEmpty(request.ServerId) ? subscription.ServerId : request.ServerId;
        lock (gate)
        {
            return Task.FromResult(new GetOnlineStatsReply
            {
                TotalOnline = subscriptions.Values.Select(s => s.UserId).Distinct().Count(),
                ServerOnline = subscriptions.Values.Where(s => s.ServerId == serverId).Select(s => s.UserId).Distinct().Count()
            });
        }
    }

    /// <summary>
    /// The token comes in the x-irc-token / x-irc-issued-at headers, signed over the user id of
    /// the subscription named by the first request. The hub answers with a heartbeat once the
    /// stream is registered, then pushes each message published to the subscription's channels.
    /// </summary>
    public override async Task OpenStream(IAsyncStreamReader<StreamRequest> requestStream, IServerStreamWriter<StreamResponse> responseStream, ServerCallContext context)
    {
        var ct = context.CancellationToken;
        if (!await requestStream.MoveNext(ct))
        {
            return;
        }
        var subscription = Find(requestStream.Current.SubscriptionId);
        long.TryParse(context.RequestHeaders.GetValue("x-irc-issued-at"), out var issuedAt);
        CheckToken(context.RequestHeaders.GetValue("x-irc-token") ?? "", issuedAt, subscription.UserId);

        var outbox = Channel.CreateUnbounded<StreamResponse>();
        lock (subscription.Streams)
        {
            subscription.Streams.Add(outbox);
        }
        try
        {
            Handle(subscription, requestStream.Current, outbox);
            outbox.Writer.TryWrite(new StreamResponse
            {
                SubscriptionId = subscription.Id,
                Heartbeat = new Heartbeat
                {
                    ServerTimestamp = Timestamp.FromDateTimeOffset(DateTimeOffset.UtcNow),
                    BacklogSize = Backlog(subscription, 0, int.MaxValue).Count
                }
            });
            _ = Task.Run(async () =>
            {
                while (await requestStream.MoveNext(ct))
                {
                    Handle(subscription, requestStream.Current, outbox);
                }
                outbox.Writer.TryComplete();
            }, ct);
            await foreach (var response in outbox.Reader.ReadAllAsync(ct))
            {
                await responseStream.WriteAsync(response, ct);
            }
        }
        finally
        {
            lock (subscription.Streams)
            {
                subscription.Streams.Remove(outbox);
            }
        }
    }

    private void Handle(Subscription subscription, StreamRequest request, Channel<StreamResponse> outbox)
    {
        switch (request.PayloadCase)
        {
            case StreamRequest.PayloadOneofCase.ChannelUpdate:
                lock (gate)
                {
                    subscription.Channels = request.ChannelUpdate.Channels.Select(c => (c.ChannelType, c.ChannelKey)).ToHashSet();
                }
                break;
            case StreamRequest.PayloadOneofCase.Catchup:
                var size = request.Catchup.MaxBatchSize > 0 ? request.Catchup.MaxBatchSize : BatchSize;
                outbox.Writer.TryWrite(Batch(subscription.Id, Backlog(subscription, request.Catchup.RequestedFromSequence, size)));
                break;
        }
    }

    private List<IrcMessage> Backlog(Subscription subscription, long fromSequence, int max)
    {
        lock (gate)
        {
            return messages
                .Where(m => m.SequenceId > fromSequence && subscription.Channels.Contains((m.ChannelType, m.ChannelKey)))
                .Take(max)
                .ToList();
        }
    }

    private static StreamResponse Batch(string subscriptionId, IReadOnlyCollection<IrcMessage> batch)
    {
        var response = new StreamResponse
        {
            SubscriptionId = subscriptionId,
            SequenceCursor = batch.Count == 0 ? 0 : batch.Max(m => m.SequenceId),
            MessageBatch = new MessageBatch()
        };
        response.MessageBatch.Messages.AddRange(batch);
        return response;
    }

    private Subscription Find(string subscriptionId)
    {
        lock (gate)
        {
            return subscriptions.TryGetValue(subscriptionId, out var subscription)
                ? subscription
                : throw new RpcException(new Status(StatusCode.NotFound, "unknown subscription"));
        }
    }

    private void CheckToken(string token, long issuedAt, string subject)
    {
        var secret = configuration["Irc:TokenSecret"];
        if (string.IsNullOrWhiteSpace(secret))
        {
            throw new RpcException(new Status(StatusCode.Unauthenticated, "hub has no Irc:TokenSecret"));
        }
        var age = DateTimeOffset.UtcNow - DateTimeOffset.FromUnixTimeSeconds(issuedAt);
        var payload = $"{(string.IsNullOrWhiteSpace(subject) ? "anonymous" : subject)}:{issuedAt}";
        var expected = Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes(secret), Encoding.UTF8.GetBytes(payload)))
            .TrimEnd('=').Replace('+', '-').Replace('/', '_');
        if (age.Duration() > TokenSkew
            || !CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(expected), Encoding.ASCII.GetBytes(token ?? "")))
        {
            throw new RpcException(new Status(StatusCode.Unauthenticated, "bad irc token"));
        }
    }
}
