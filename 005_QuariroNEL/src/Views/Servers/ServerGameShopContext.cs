/*
 * Bundles a server and a character name as one value; both must be set when the object is created
 * and cannot change afterward.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media.Animation;

namespace Quariro.NEL.Views.Servers;

public sealed class ServerGameShopContext
{
    public required ServerItem Server { get; init; }
    public required string RoleName { get; init; }
}
