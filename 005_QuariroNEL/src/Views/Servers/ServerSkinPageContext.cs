/*
 * Carries the server and role name handed to the server skin page; both are required and
 * init-only, so each instance must set them in its initializer and cannot change them afterwards.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Quariro.NEL.Services;
using Quariro.NEL.Views.Accounts;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.Storage.Streams;
using WinRT.Interop;

namespace Quariro.NEL.Views.Servers
{
    public sealed class ServerSkinPageContext
    {
        public required ServerItem Server { get; init; }
        public required string RoleName { get; init; }
    }
}
