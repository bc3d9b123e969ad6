/*
 * Hosts the nested frame of the servers section and keeps it on the server list whenever the
 * default account differs from the one last shown. The constructor subscribes to the app state's
 * account-change event, and navigating into the page compares the stored account id with the
 * current one. Both paths record the id, navigate the frame to the list page and clear the
 * frame's back stack, so a stale server page for another account is never left showing.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using WinRT.Interop;

namespace Quariro.NEL.Views.Servers
{
    public sealed partial class ServersPage : Page
    {
        private string? _lastAccountEntityId;

        public ServersPage()
        {
            this.InitializeComponent();
            App.State.DefaultAccountChanged += OnDefaultAccountChanged;
            // Unsubscribes on unload so the shared app state stops calling into this page after it
            // leaves the tree.
            this.Unloaded += (_, _) => App.State.DefaultAccountChanged -= OnDefaultAccountChanged;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            var currentId = App.State.DefaultAccountEntityId;
            // Resets when the frame is still empty on the first visit, or when the account changed
            // while this page was away; equal ids, including both null, keep the nested navigation
            // as it was.
            if (ServersFrame.Content == null || !string.Equals(_lastAccountEntityId, currentId, StringComparison.Ordinal))
            {
                _lastAccountEntityId = currentId;
                ResetToRoot();
            }
        }

        public void ResetToRoot()
        {
            // The back stack is cleared after navigating, since Navigate pushes the page it leaves;
            // so Back never returns to pages opened under the previous account.
            ServersFrame.Navigate(typeof(ServerListPage), null, new EntranceNavigationTransitionInfo());
            ServersFrame.BackStack.Clear();
        }

        private void OnDefaultAccountChanged()
        {
            _lastAccountEntityId = App.State.DefaultAccountEntityId;
            ResetToRoot();
        }

        public Microsoft.UI.Xaml.Controls.Frame GetFrame() => ServersFrame;
    }
}
