/*
 * Runs a chat panel that subscribes through the cloud client, then polls that subscription on a
 * timer and shows the results in a list. ConnectAsync creates the subscription and the timer, and
 * each tick calls PollMessagesAsync. PollMessagesAsync drops repeated ids, filters by the selected
 * channel, appends what is left and trims the list to 200 entries. _messages and _messageIds are
 * kept in step, so an id leaves the set exactly when its message is trimmed. SendMessageAsync
 * publishes to the channel picked with the radio buttons and polls right away, while Disconnect
 * stops the timer and unsubscribes in the background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;
using Quariro.Common.Cloud.V2;
using Quariro.Common.Irc;
using Quariro.Helios.Client;
using Quariro.Helios.Game;

namespace Quariro.NEL.Views.Irc
{
    /// <summary>
    /// IRC 聊天主面板页面。
    /// </summary>
    public sealed partial class IrcPage : Page
    {
        /// <summary>
        /// Set only after a successful subscribe and cleared by Disconnect; polling and sending do
        /// nothing while it is null.
        /// </summary>
        private IrcSubscriptionContext? _subscription;
        private DispatcherTimer? _pollTimer;
        private bool _connected;
        /// <summary>
        /// Blocks a second ConnectAsync while the first is still awaiting.
        /// </summary>
        private bool _connecting;
        /// <summary>
        /// Bound to MessagesList; _messageIds holds the ids of exactly these messages (ordinal
        /// comparison), so a message returned by more than one poll is shown once.
        /// </summary>
        private readonly List<IrcDisplayMessage> _messages = new();
        private readonly HashSet<string> _messageIds = new(StringComparer.Ordinal);
        /// <summary>
        /// Matches the Tag strings of the channel radio buttons; any other value lets every channel
        /// through the poll filter.
        /// </summary>
        private string _channel = "global"; // "global" 或 "game"

        public IrcPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            UpdateUI();
        }

        protected override void OnNavigatedFrom(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Only stops polling; the subscription and _connected are left unchanged.
            _pollTimer?.Stop();
        }

        private async void Connect_Click(object sender, RoutedEventArgs e)
        {
            // The one button toggles: it disconnects when connected and connects otherwise.
            if (_connected)
            {
                Disconnect();
                return;
            }
            await ConnectAsync();
        }

        private async Task ConnectAsync()
        {
            if (_connecting)
                return;

            _connecting = true;
            UpdateStatus("正在连接...", Color.FromArgb(255, 200, 130, 0));
            // Disabling the button stops the user toggling mid-connect; finally re-enables it on
            // every path, including the early return when no cloud client exists.
            ConnectBtn.IsEnabled = false;

            try
            {
                await CloudServiceManager.EnsureCloudServiceAsync();

                var cloud = JoinGameAuthService.CloudClient;
                if (cloud is null)
                {
                    UpdateStatus("云服务不可用", Color.FromArgb(255, 196, 43, 28));
                    return;
                }

                // With no signed-in user the id falls back to "0" and the name to the id; no
                // selected game gives an empty game id.
                var senderUserId = QuariroClient.Auth.User?.Id.ToString() ?? "0";
                var senderUsername = QuariroClient.Auth.User?.Name ?? senderUserId;
                var joinedGameId = App.State.SelectedGameId ?? "";

                // 构造默认频道
                var channels = IrcChannelHelper.BuildDefaultChannels(senderUserId, joinedGameId);

                _subscription = await cloud.SubscribeIrcAsync(
                    senderUserId,
                    senderUsername,
                    joinedGameId,
                    channels);
                _connected = true;
                UpdateStatus("已连接", Color.FromArgb(255, 15, 123, 15));

                // 清空消息列表
                _messages.Clear();
                // Clearing both collections together keeps the id set matching the list before the
                // list is rebound.
                _messageIds.Clear();
                MessagesList.ItemsSource = _messages;
                EmptyState.Visibility = Visibility.Collapsed;

                // 启动轮询
                _pollTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1500) };
                _pollTimer.Tick += async (s, a) => await PollMessagesAsync();
                _pollTimer.Start();

                // 立即拉一次消息
                await PollMessagesAsync();
            }
            catch (Exception ex)
            {
                // A failure while subscribing happens before _connected is set, so UpdateUI in
                // finally shows the connect state again.
                UpdateStatus($"连接失败: {ex.Message}", Color.FromArgb(255, 196, 43, 28));
            }
            finally
            {
                _connecting = false;
                ConnectBtn.IsEnabled = true;
                UpdateUI();
            }
        }

        private void Disconnect()
        {
            // Stopping and dropping the timer first means no later tick polls.
            _pollTimer?.Stop();
            _pollTimer = null;

            if (_subscription is not null)
            {
                try
                {
                    var cloud = JoinGameAuthService.CloudClient;
                    if (cloud is not null)
                    {
                        var subscriptionId = _subscription.SubscriptionId;
                        // The id is copied before _subscription is cleared below; the unsubscribe
                        // runs on the thread pool without being awaited, so the page returns to
                        // the disconnected state at once and any error from it is not observed
                        // here.
                        _ = Task.Run(() => cloud.UnsubscribeIrcAsync(subscriptionId));
                    }
                }
                catch { }
                _subscription = null;
            }

            _connected = false;
            UpdateStatus("未连接", Color.FromArgb(255, 128, 128, 128));
            UpdateUI();
        }

        private async Task PollMessagesAsync()
        {
            // A tick that fires after Disconnect returns here without calling the service.
            if (_subscription is null || !_connected)
                return;

            try
            {
                var cloud = JoinGameAuthService.CloudClient;
                if (cloud is null)
                    return;

                var messages = await cloud.PollIrcAsync(_subscription.SubscriptionId, 50);
                if (messages is null || messages.Count == 0)
                    return;

                var newItems = new List<IrcDisplayMessage>();
                // Sorting by Timestamp keeps each batch in send order before it is appended.
                foreach (var msg in messages.OrderBy(m => m.Timestamp))
                {
                    // A blank id is replaced with a fresh GUID, so such a message is never treated
                    // as a repeat.
                    var msgId = string.IsNullOrWhiteSpace(msg.MessageId)
                        ? Guid.NewGuid().ToString("N")
                        : msg.MessageId;

                    // HashSet.Add returns false for an id already seen, which skips messages
                    // returned by earlier polls.
                    if (!_messageIds.Add(msgId))
                        continue;

                    // 频道过滤
                    var match = _channel switch
                    {
                        "global" => msg.ChannelType == IrcChannelType.Global,
                        "game" => msg.ChannelType == IrcChannelType.Game,
                        _ => true
                    };
                    if (!match) continue;

                    // Timestamps are Unix milliseconds shown in local time; zero or negative falls
                    // back to the time of the poll.
                    var timestamp = msg.Timestamp <= 0
                        ? DateTime.Now
                        : DateTimeOffset.FromUnixTimeMilliseconds(msg.Timestamp).ToLocalTime().DateTime;

                    var senderLabel = BuildSenderLabel(msg);
                    newItems.Add(new IrcDisplayMessage(
                        msgId,
                        timestamp.ToString("HH:mm"),
                        senderLabel,
                        msg.Content ?? ""));
                }

                // Nothing is touched when every message was a repeat or filtered out.
                if (newItems.Count > 0)
                {
                    _messages.AddRange(newItems);
                    TrimMessages();
                    // List<T> raises no change notifications, so the source is set to null and
                    // back to make the ListView rebuild, then the view scrolls to the newest item.
                    MessagesList.ItemsSource = null;
                    MessagesList.ItemsSource = _messages;
                    EmptyState.Visibility = Visibility.Collapsed;
                    if (_messages.Count > 0)
                        MessagesList.ScrollIntoView(_messages[^1]);
                }
            }
            catch { }
        }

        private void TrimMessages()
        {
            const int maxMessages = 200;
            if (_messages.Count <= maxMessages)
                return;

            // e.g. 230 messages give toRemove 30: the first 30 ids leave the set, then the oldest
            // 30 messages are removed, leaving the newest 200.
            int toRemove = _messages.Count - maxMessages;
            for (int i = 0; i < toRemove; i++)
            {
                _messageIds.Remove(_messages[i].Id);
            }
            _messages.RemoveRange(0, toRemove);
        }

        private async void Send_Click(object sender, RoutedEventArgs e)
        {
            await SendMessageAsync();
        }

        private async void MessageInput_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                // Marking Enter handled keeps the TextBox from acting on the key as well.
                e.Handled = true;
                await SendMessageAsync();
            }
        }

        private async Task SendMessageAsync()
        {
            var text = MessageInput.Text?.Trim();
            // Whitespace-only input trims to empty and is not sent.
            if (string.IsNullOrEmpty(text) || !_connected || _subscription is null)
                return;

            var cloud = JoinGameAuthService.CloudClient;
            if (cloud is null) return;

            SendBtn.IsEnabled = false;
            // The box is cleared and the button disabled before awaiting, so pressing Enter again
            // cannot resend the same text; on failure the trimmed text is put back.
            MessageInput.Text = "";

            try
            {
                var senderUserId = QuariroClient.Auth.User?.Id.ToString() ?? "0";
                var senderUsername = QuariroClient.Auth.User?.Name ?? senderUserId;
                // The role name falls back to the username.
                var senderRoleName = App.State.SelectedRoleName ?? senderUsername;
                var joinedGameId = App.State.SelectedGameId ?? "";

                // Any _channel other than "game" sends to the global channel.
                var channelType = _channel == "game" ? IrcChannelType.Game : IrcChannelType.Global;
                var channelKey = IrcChannelHelper.BuildChannelKey(channelType, senderUserId, joinedGameId);

                var message = IrcMessageFactory.CreateOutboundMessage(
                    channelType,
                    channelKey,
                    joinedGameId,
                    senderUserId,
                    senderUsername,
                    senderRoleName,
                    joinedGameId,
                    text);

                await cloud.PublishIrcAsync(message);
                // Polling right after publishing refreshes the list without waiting up to 1.5
                // seconds for the next tick.
                await PollMessagesAsync();
            }
            catch (Exception ex)
            {
                UpdateStatus($"发送失败: {ex.Message}", Color.FromArgb(255, 200, 130, 0));
                MessageInput.Text = text;
            }
            finally
            {
                SendBtn.IsEnabled = true;
            }
        }

        private void Channel_Click(object sender, RoutedEventArgs e)
        {
            // Changes only the filter for later polls and the channel used for sending; messages
            // already shown stay and the subscription is not remade.
            if (sender is RadioButton rb && rb.Tag is string channel)
            {
                _channel = channel;
            }
        }

        private void UpdateStatus(string text, Color dotColor)
        {
            StatusText.Text = text;
            StatusDot.Fill = new SolidColorBrush(dotColor);
        }

        /// <summary>
        /// Rebuilds the connect button's icon and label on each call; the send button is enabled
        /// only while connected, and EmptyState is shown whenever disconnected, even over messages
        /// still in the list.
        /// </summary>
        private void UpdateUI()
        {
            if (_connected)
            {
                ConnectBtn.Content = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    Children =
                    {
                        new FontIcon { Glyph = "\uE711", FontSize = 12 },
                        new TextBlock { Text = "断开", FontSize = 12 }
                    }
                };
                SendBtn.IsEnabled = true;
            }
            else
            {
                ConnectBtn.Content = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    Children =
                    {
                        new FontIcon { Glyph = "\uE703", FontSize = 12 },
                        new TextBlock { Text = "连接", FontSize = 12 }
                    }
                };
                SendBtn.IsEnabled = false;
                EmptyState.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Prefers the username with the role in full-width parentheses, e.g. "u1" with role "r1"
        /// gives "u1（r1）"; a role alone is used when the username is blank; otherwise the trimmed
        /// sender id, or "未知" when that id is null.
        /// </summary>
        private static string BuildSenderLabel(IrcMessage msg)
        {
            var username = msg.SenderUsername?.Trim();
            var roleName = msg.SenderRoleName?.Trim();

            if (!string.IsNullOrWhiteSpace(username))
            {
                return string.IsNullOrWhiteSpace(roleName)
                    ? username
                    : $"{username}（{roleName}）";
            }

            if (!string.IsNullOrWhiteSpace(roleName))
                return roleName;

            return msg.SenderUserId?.Trim() ?? "未知";
        }
    }

    /// <summary>IRC 消息显示模型。</summary>
    public sealed record IrcDisplayMessage(string Id, string TimeLabel, string Sender, string Content);
}
