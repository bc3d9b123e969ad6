/*
 * Wraps a gRPC IrcHub client over one channel built from IrcClientOptions, exposing subscription,
 * publish, backlog, online-stats and streaming calls. Each call first gets a fresh token and issue
 * time from IrcTokenUtility, keyed by TokenSecret. Unary requests carry these as fields, while the
 * duplex stream carries them as metadata headers. The signed subject differs by call: the user id
 * for upsert and streaming, the sender for publish, and the subscription id for backlog, close and
 * stats. All calls share the one channel, which DisposeAsync releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Quariro.Common.Cloud.V2;
using Quariro.IrcService.Contracts;

namespace Quariro.IrcService.Client;

/// <summary>
/// When HttpHandler is set, the channel uses it and the default unencrypted HTTP/2 setup in the
/// constructor is skipped.
/// </summary>
public sealed class IrcClientOptions
{
    public required string Endpoint { get; init; }
    public required string TokenSecret { get; init; }
    public TimeSpan TokenSkew { get; init; } = TimeSpan.FromMinutes(5);

    public HttpMessageHandler? HttpHandler { get; init; }
}

public sealed class IrcHubGrpcClient : IAsyncDisposable
{
    /// <summary>
    /// Turns on a process-wide AppContext switch permitting unencrypted HTTP/2, then returns a
    /// handler that bypasses any proxy.
    /// </summary>
    public static SocketsHttpHandler CreateDefaultSocketsHttpHandler()
    {
        AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
        return new SocketsHttpHandler
        {
            UseProxy = false
        };
    }
    private readonly IrcClientOptions options;
    private readonly TimeProvider timeProvider;
    private readonly ILogger? logger;
    private readonly GrpcChannel channel;
    private readonly IrcHub.IrcHubClient client;

    /// <summary>
    /// Builds the channel eagerly; a null timeProvider falls back to the system clock, which then
    /// supplies every token's issue time.
    /// </summary>
    public IrcHubGrpcClient(IrcClientOptions options, TimeProvider? timeProvider = null, ILogger<IrcHubGrpcClient>? logger = null)
    {
        this.options = options ?? throw new ArgumentNullException(nameof(options));
        this.timeProvider = timeProvider ?? TimeProvider.System;
        this.logger = logger;

        var grpcOptions = new GrpcChannelOptions();
        // A caller-supplied handler is used as given, so no request version is pinned on this
        // path.
        if (options.HttpHandler != null)
        {
            grpcOptions.HttpHandler = options.HttpHandler;
            this.channel = GrpcChannel.ForAddress(options.Endpoint, grpcOptions);
        }
        else
        {
            // Unencrypted HTTP/2 (H2C) must be allowed explicitly (the default handler does so) and
            // the request version pinned to 2.0.
            var socketsHandler = CreateDefaultSocketsHttpHandler();
            var httpClient = new HttpClient(socketsHandler)
            {
                DefaultRequestVersion = new Version(2, 0),
                DefaultVersionPolicy = HttpVersionPolicy.RequestVersionExact
            };
            grpcOptions.HttpClient = httpClient;
            // The client built here is the channel's own, so disposing the channel disposes it.
            grpcOptions.DisposeHttpClient = true;
            this.channel = GrpcChannel.ForAddress(options.Endpoint, grpcOptions);
        }

        Console.WriteLine($"[IrcHubGrpcClient] Connecting to {options.Endpoint} (H2C Enabled)");
        this.client = new IrcHub.IrcHubClient(channel);
    }

    /// <summary>
    /// Signs with userId. A blank subscriptionId becomes a new 32-digit hex Guid, a blank roleName
    /// defaults to userId, and a null serverId is sent as an empty string.
    /// </summary>
    public async Task<UpsertSubscriptionReply> UpsertSubscriptionAsync(
        string subscriptionId,
        string userId,
        string roleName,
        string serverId,
        IReadOnlyCollection<IrcChannelDescriptor> channels,
        bool preferStreaming,
        CancellationToken ct)
    {
        Console.WriteLine($"[IrcHubGrpcClient] UpsertSubscriptionAsync: {options.Endpoint}");
        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, userId, timeProvider);
        var request = new UpsertSubscriptionRequest
        {
            SubscriptionId = string.IsNullOrWhiteSpace(subscriptionId)
                ? Guid.NewGuid().ToString("N")
                : subscriptionId,
            UserId = userId,
            RoleName = string.IsNullOrWhiteSpace(roleName) ? userId : roleName,
            ServerId = serverId ?? string.Empty,
            PreferStreaming = preferStreaming,
            Token = token,
            IssuedAt = issuedAt
        };

        // A null channel collection still sends the request, just with no channels.
        if (channels != null)
        {
            request.Channels.AddRange(channels);
        }

        return await client.UpsertSubscriptionAsync(request, cancellationToken: ct).ConfigureAwait(false);
    }

    /// <summary>
    /// Works on a clone so the caller's message is left unchanged. A zero Timestamp is filled with
    /// Unix milliseconds read from the system clock, not from timeProvider.
    /// </summary>
    public async Task PublishAsync(IrcMessage message, CancellationToken ct)
    {
        var cloned = message.Clone();
        if (string.IsNullOrWhiteSpace(cloned.SenderUserId))
        {
            throw new ArgumentException("消息缺少发送者标识", nameof(message));
        }

        if (cloned.Timestamp == 0)
        {
            cloned.Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, cloned.SenderUserId, timeProvider);

        var request = new PublishRequest
        {
            Message = cloned,
            Token = token,
            IssuedAt = issuedAt
        };

        await client.PublishAsync(request, cancellationToken: ct).ConfigureAwait(false);
    }

    /// <summary>
    /// Reads a server stream until enough messages arrive or it ends. itemLimit is at least 1 and
    /// MaxBatches assumes 32 messages per batch: maxItems 100 gives ceil(3.125) = 4 batches, and
    /// maxItems 0 gives 1. A negative fromSequence is sent as 0, but the local cursor starts from
    /// the unclamped value.
    /// </summary>
    public async Task<IrcBacklogResult> GetBacklogAsync(string subscriptionId, long fromSequence, int maxItems, CancellationToken ct)
    {
        var itemLimit = Math.Max(1, maxItems);
        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, subscriptionId, timeProvider);

        var request = new GetBacklogRequest
        {
            SubscriptionId = subscriptionId,
            FromSequence = Math.Max(0, fromSequence),
            MaxBatches = Math.Max(1, (int)Math.Ceiling(itemLimit / 32d)),
            Token = token,
            IssuedAt = issuedAt
        };

        using var call = client.GetBacklog(request, cancellationToken: ct);
        var messages = new List<IrcMessage>();
        var sequenceCursor = fromSequence;
        var limitReached = false;

        // Once a batch brings the count to itemLimit, the loop stops without reading further
        // responses, and disposing the call ends the stream.
        while (!limitReached && await call.ResponseStream.MoveNext(ct).ConfigureAwait(false))
        {
            var response = call.ResponseStream.Current;
            switch (response.PayloadCase)
            {
                case StreamResponse.PayloadOneofCase.MessageBatch:
                    if (response.MessageBatch is not null)
                    {
                        messages.AddRange(response.MessageBatch.Messages);
                    }

                    // The cursor only moves forward, keeping the larger of its current value and
                    // the response's cursor.
                    sequenceCursor = Math.Max(sequenceCursor, response.SequenceCursor);
                    if (messages.Count >= itemLimit)
                    {
                        limitReached = true;
                    }
                    break;
                // A Replay response raises the cursor to its ToSequence when present. Payload
                // cases other than these two are ignored.
                case StreamResponse.PayloadOneofCase.Replay:
                    sequenceCursor = Math.Max(sequenceCursor, response.Replay?.ToSequence ?? sequenceCursor);
                    break;
            }
        }

        // The last batch can overshoot. With itemLimit 40 and two 32-message batches, 64 arrive
        // and 24 are dropped. The cursor is then recomputed from the kept messages' highest
        // SequenceId, or fromSequence if larger, because the batch cursor would point past the
        // dropped ones.
        if (messages.Count > itemLimit)
        {
            messages.RemoveRange(itemLimit, messages.Count - itemLimit);
            sequenceCursor = messages.Aggregate(fromSequence, (cursor, message) => Math.Max(cursor, message.SequenceId));
        }

        return new IrcBacklogResult(messages, sequenceCursor);
    }

    public async Task CloseSubscriptionAsync(string subscriptionId, CancellationToken ct)
    {
        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, subscriptionId, timeProvider);
        var request = new CloseSubscriptionRequest
        {
            SubscriptionId = subscriptionId,
            Token = token,
            IssuedAt = issuedAt
        };

        await client.CloseSubscriptionAsync(request, cancellationToken: ct).ConfigureAwait(false);
    }

    /// <summary>
    /// A blank subscription id returns the default result without calling the server.
    /// </summary>
    public async Task<IrcOnlineStatsResult> GetOnlineStatsAsync(string subscriptionId, string? serverId, CancellationToken ct)
    {
        if (string.IsNullOrWhiteSpace(subscriptionId))
        {
            return default;
        }

        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, subscriptionId, timeProvider);
        var request = new GetOnlineStatsRequest
        {
            SubscriptionId = subscriptionId,
            ServerId = serverId ?? string.Empty,
            Token = token,
            IssuedAt = issuedAt
        };

        var reply = await client.GetOnlineStatsAsync(request, cancellationToken: ct).ConfigureAwait(false);
        return new IrcOnlineStatsResult(reply.TotalOnline, reply.ServerOnline);
    }

    /// <summary>
    /// 带认证头的双向流式订阅。
    /// 通过 gRPC metadata 传递 token 和 issued_at。
    /// </summary>
    public AsyncDuplexStreamingCall<StreamRequest, StreamResponse> OpenStreamWithHeaders(
        string userId, CancellationToken ct)
    {
        // The token is issued once when the stream opens; the headers are not refreshed for the
        // rest of the stream's life.
        var (token, issuedAt) = Internal.IrcTokenUtility.IssueToken(options.TokenSecret, userId, timeProvider);
        var headers = new Metadata
        {
            { "x-irc-token", token },
            { "x-irc-issued-at", issuedAt.ToString() }
        };

        return client.OpenStream(headers: headers, cancellationToken: ct);
    }

    public ValueTask DisposeAsync()
    {
        // Disposing the channel also disposes the HttpClient built for it; a caller-supplied
        // handler is not disposed here.
        channel.Dispose();
        return ValueTask.CompletedTask;
    }
}
