/*
 * Bundles a server and a character name as one value; both must be set when the object is created
 * and cannot change afterward.
 */
using Quariro.NEL.Foundation;
using Quariro.NEL.ViewModels.Commons;
using Quariro.NEL.ViewModels.Commons.Components;
using Quariro.NEL.ViewModels.Servers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quariro.Game.Proxy.Sdk.Models.Game;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media.Animation;

namespace Quariro.NEL.Views.Servers;

public sealed class ServerGameShopContext
{
    public required ServerItem Server { get; init; }
    public required string RoleName { get; init; }
}
