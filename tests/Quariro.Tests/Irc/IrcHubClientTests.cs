using Grpc.Core;
using Quariro.Common.Cloud.V2;
using Quariro.Common.Irc;
using Quariro.IrcService.Client;
using Quariro.IrcService.Client.Internal;
using Quariro.IrcService.Contracts;
using Quariro.Stubs;

namespace Quariro.Tests.Irc;

public class IrcHubClientTests
{
    private static IrcHubGrpcClient Client(StubServer server, string secret) =>
        new(new IrcClientOptions { Endpoint = server.GrpcUrl, TokenSecret = secret });

    private static IrcMessage Say(string userId, string text) =>
        IrcMessageFactory.CreateOutboundMessage(IrcChannelType.Global, IrcChannelHelper.BuildChannelKey(IrcChannelType.Global, userId, "g1"),
            "g1", userId, "name-" + userId, "role", "g1", text);

    [Fact]
    public async Task Subscribe_publish_backlog_stats_stream_and_close_against_the_hub()
    {
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        var ct = cts.Token;
        await using var server = await StubServer.StartAsync("--Irc:TokenSecret=s1");
        await using var client = Client(server, "s1");

        var reply = await client.UpsertSubscriptionAsync("sub1", "u1", "r1", "g1", IrcChannelHelper.BuildDefaultChannels("u1", "g1"), false, ct);
        Assert.True(reply.Accepted);
        await client.PublishAsync(Say("u1", "one"), ct);
        await client.PublishAsync(Say("u1", "two"), ct);

        // One batch of two arrives; the limit keeps the first and the cursor points at it only.
        var first = await client.GetBacklogAsync("sub1", -5, 1, ct);
        Assert.Equal(["one"], first.Messages.Select(m => m.Content));
        Assert.Equal(first.Messages[0].SequenceId, first.SequenceCursor);
        var second = await client.GetBacklogAsync("sub1", first.SequenceCursor, 50, ct);
        Assert.Equal(["two"], second.Messages.Select(m => m.Content));
        Assert.True(second.SequenceCursor > first.SequenceCursor);
        var none = await client.GetBacklogAsync("sub1", second.SequenceCursor, 50, ct);
        Assert.Empty(none.Messages);
        Assert.Equal(second.SequenceCursor, none.SequenceCursor);

        await client.UpsertSubscriptionAsync("sub2", "u2", "", "g2", IrcChannelHelper.BuildDefaultChannels("u2", ""), false, ct);
        Assert.Equal(new IrcOnlineStatsResult(2, 1), await client.GetOnlineStatsAsync("sub1", null, ct));

        using var stream = client.OpenStreamWithHeaders("u1", ct);
        await stream.RequestStream.WriteAsync(new StreamRequest { SubscriptionId = "sub1" }, ct);
        Assert.True(await stream.ResponseStream.MoveNext(ct));
        Assert.Equal(2, stream.ResponseStream.Current.Heartbeat.BacklogSize);
        await client.PublishAsync(Say("u2", "live"), ct);
        Assert.True(await stream.ResponseStream.MoveNext(ct));
        Assert.Equal("live", Assert.Single(stream.ResponseStream.Current.MessageBatch.Messages).Content);
        await stream.RequestStream.CompleteAsync();

        await client.CloseSubscriptionAsync("sub2", ct);
        Assert.Equal(new IrcOnlineStatsResult(1, 1), await client.GetOnlineStatsAsync("sub1", "g1", ct));
    }

    [Fact]
    public async Task Hub_refuses_a_token_signed_with_another_secret()
    {
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        var ct = cts.Token;
        await using var server = await StubServer.StartAsync("--Irc:TokenSecret=s1");
        await using var client = Client(server, "wrong");

        var ex = await Assert.ThrowsAsync<RpcException>(() =>
            client.UpsertSubscriptionAsync("sub1", "u1", "r1", "g1", IrcChannelHelper.BuildDefaultChannels("u1", "g1"), false, ct));
        Assert.Equal(StatusCode.Unauthenticated, ex.StatusCode);
    }

    private sealed class FixedTime(DateTimeOffset now) : TimeProvider
    {
        public override DateTimeOffset GetUtcNow() => now;
    }

    [Fact]
    public void Token_refuses_an_empty_secret_and_signs_a_blank_subject_as_anonymous()
    {
        var time = new FixedTime(DateTimeOffset.FromUnixTimeSeconds(1_700_000_000));
        Assert.Throws<ArgumentException>(() => IrcTokenUtility.IssueToken(" ", "u1", time));

        var blank = IrcTokenUtility.IssueToken("s1", " ", time);
        Assert.Equal(IrcTokenUtility.IssueToken("s1", "anonymous", time), blank);
        Assert.Equal(1_700_000_000, blank.IssuedAt);
        Assert.Equal(43, blank.Token.Length);
    }
}
