using Quariro.Common.Cloud.V2;

namespace Quariro.Common.Irc;

public static class IrcMessageFactory
{
    /// <summary>
    /// A new message with a fresh id and the current time in Unix milliseconds; the hub assigns
    /// SequenceId. Null strings become empty, since protobuf fields refuse null.
    /// </summary>
    public static IrcMessage CreateOutboundMessage(
        IrcChannelType channelType,
        string channelKey,
        string gameId,
        string senderUserId,
        string senderUsername,
        string senderRoleName,
        string serverId,
        string content) => new()
    {
        MessageId = Guid.NewGuid().ToString("N"),
        Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
        ChannelType = channelType,
        ChannelKey = channelKey ?? string.Empty,
        GameId = gameId ?? string.Empty,
        ServerId = serverId ?? string.Empty,
        SenderUserId = senderUserId ?? string.Empty,
        SenderUsername = senderUsername ?? string.Empty,
        SenderRoleName = senderRoleName ?? string.Empty,
        Content = content ?? string.Empty
    };
}
