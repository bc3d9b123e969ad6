using Quariro.Common.Cloud.V2;

namespace Quariro.Common.Irc;

public static class IrcChannelHelper
{
    /// <summary>
    /// The global channel, the user's private channel and, when a game is selected, that game's
    /// channel.
    /// </summary>
    public static List<IrcChannelDescriptor> BuildDefaultChannels(string userId, string gameId)
    {
        var channels = new List<IrcChannelDescriptor>
        {
            Build(IrcChannelType.Global, userId, gameId),
            Build(IrcChannelType.Private, userId, gameId)
        };
        if (!string.IsNullOrWhiteSpace(gameId))
        {
            channels.Add(Build(IrcChannelType.Game, userId, gameId));
        }
        return channels;
    }

    /// <summary>
    /// Global is one channel for everyone, Game one per game, Private one per user.
    /// </summary>
    public static string BuildChannelKey(IrcChannelType type, string userId, string gameId) => type switch
    {
        IrcChannelType.Global => "global",
        IrcChannelType.Game => $"game:{gameId}",
        IrcChannelType.Private => $"private:{userId}",
        _ => "unknown"
    };

    private static IrcChannelDescriptor Build(IrcChannelType type, string userId, string gameId) => new()
    {
        ChannelType = type,
        ChannelKey = BuildChannelKey(type, userId, gameId),
        GameId = gameId ?? string.Empty
    };
}
