/*
 * Holds one server entry, with computed properties that bindings can use for player text,
 * visibility and the image.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;

namespace Quariro.NEL.Views.Servers;

public class ServerItem
{
    public string Name { get; set; }
    public string Address { get; set; }
    public int PlayerCount { get; set; }
    public string Description { get; set; }
    public string GameVersion { get; set; }
    public bool IsFavorite { get; set; }
    /// <summary>
    /// Not set by the constructor, so it must be assigned separately; the mod page shows nothing
    /// while it is null.
    /// </summary>
    public string GameId { get; set; }     // 所属游戏实例 ID
    public string GameType { get; set; }
    public string ImageUrl { get; set; }

    /// <summary>
    /// For example, a PlayerCount of 12 gives "12 在线".
    /// </summary>
    public string PlayerCountText => $"{PlayerCount} 在线";
    public Visibility VersionVisibility => string.IsNullOrWhiteSpace(GameVersion) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility ImageVisibility => string.IsNullOrWhiteSpace(ImageUrl) ? Visibility.Collapsed : Visibility.Visible;
    /// <summary>
    /// Creates a new BitmapImage on every read, and returns null when ImageUrl is blank.
    /// </summary>
    public BitmapImage ServerImage => string.IsNullOrWhiteSpace(ImageUrl) ? null : new BitmapImage(new Uri(ImageUrl));

    public ServerItem(string name, string address, int playerCount, string description, string gameVersion, bool isFavorite = false)
    {
        Name = name;
        Address = address;
        PlayerCount = playerCount;
        Description = description;
        GameVersion = gameVersion;
        IsFavorite = isFavorite;
    }
}
