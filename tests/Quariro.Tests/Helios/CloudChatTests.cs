using Quariro.Common.Cloud.V2;
using Quariro.Common.Irc;
using Quariro.Helios.Client;
using Quariro.Helios.Game;

namespace Quariro.Tests.Helios;

[Collection("Helios")]
public class CloudChatTests
{
    [Fact]
    public async Task Two_users_chat_through_the_cloud_client_and_each_message_comes_once()
    {
        await using var stub = await HeliosCollection.StartAsync();
        await CloudServiceManager.EnsureCloudServiceAsync();
        var cloud = JoinGameAuthService.CloudClient!;

        var one = await cloud.SubscribeIrcAsync("1", "one", "g1", IrcChannelHelper.BuildDefaultChannels("1", "g1"));
        var two = await cloud.SubscribeIrcAsync("2", "two", "g1", IrcChannelHelper.BuildDefaultChannels("2", "g1"));
        await cloud.PublishIrcAsync(IrcMessageFactory.CreateOutboundMessage(IrcChannelType.Game,
            IrcChannelHelper.BuildChannelKey(IrcChannelType.Game, "1", "g1"), "g1", "1", "one", "role-one", "g1", "hello"));

        var received = Assert.Single(await cloud.PollIrcAsync(two.SubscriptionId, 50));
        Assert.Equal(("hello", "one"), (received.Content, received.SenderUsername));
        Assert.Empty(await cloud.PollIrcAsync(two.SubscriptionId, 50));
        Assert.Single(await cloud.PollIrcAsync(one.SubscriptionId, 50));

        await cloud.UnsubscribeIrcAsync(two.SubscriptionId);
        await Assert.ThrowsAsync<InvalidOperationException>(() => cloud.PollIrcAsync(two.SubscriptionId, 50));
    }
}
