/*
 * Loads official or rented game servers for the default game account, then shows them nine per
 * page with a name or pinyin filter and favourites sorted to the top. InitAndLoadAsync checks the
 * login and gets a ThridManager through EnsureDefaultManagerAsync, trying other accounts if
 * needed. RefreshServersAsync then fills _allServers for the current mode. ApplySearchAndPaging
 * filters, sorts and slices _allServers into Servers, which the ListView shows. _allServers,
 * _currentPage and _searchKey are shared by every handler. Changing the account, the mode or the
 * search resets the page and rebuilds this state in the same order.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Quariro.Helios.Client;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using WebSrv.Entities;

namespace Quariro.NEL.Views.Servers
{
    /// <summary>
    /// 服务器列表页面
    /// 支持官服/租赁服双模式，分页 + 搜索
    /// 显示服名、服号、描述、在线人数
    /// 点击切换游戏服务器并跳转到角色选择页面
    /// </summary>
    public sealed partial class ServerListPage : Page
    {
        /// <summary>
        /// Null until EnsureDefaultManagerAsync gets an instance, and reset to null when the
        /// default account changes; loaders use it with a null-forgiving operator.
        /// </summary>
        private ThridManager? _manager;
        private bool _isRentalMode;
        /// <summary>
        /// Zero-based page index; ApplySearchAndPaging clamps it to the last page that exists.
        /// </summary>
        private int _currentPage = 0;
        /// <summary>
        /// Visible rows per page; for example, 20 matches give ceil(20/9) = 3 pages.
        /// </summary>
        private const int PageSize = 9;
        /// <summary>
        /// Rented servers are fetched in batches of this size until a short batch shows the end.
        /// </summary>
        private const int RentalFetchBatchSize = 100;
        /// <summary>
        /// Set only after a manager is obtained, so OnNavigatedTo can skip reloading a page that
        /// already has results.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Counts started loads; a load whose number is no longer the latest drops its results, so
        /// overlapping loads (a mode switch or an account change during a fetch) never mix lists.
        /// </summary>
        private int _loadGeneration;

        /// <summary>可见的服务器列表（UI 绑定用）</summary>
        public ObservableCollection<ServerItem> Servers { get; } = new();

        /// <summary>全量数据（搜索过滤用）</summary>
        private readonly List<ServerItem> _allServers = new();
        /// <summary>搜索池缓存（名称+拼音+首字母，预构建以加速搜索）</summary>
        private readonly Dictionary<string, string> _searchPoolCache = new(StringComparer.Ordinal);
        /// <summary>当前搜索关键词</summary>
        private string _searchKey = "";

        public ServerListPage()
        {
            InitializeComponent();
            ServersList.ItemsSource = Servers;
            // The handler is attached on every Loaded and removed on Unloaded, so the global state
            // object calls this page only while it is in the tree, also after a return to it.
            this.Loaded += (_, _) => App.State.DefaultAccountChanged += OnDefaultAccountChanged;
            this.Unloaded += (_, _) => App.State.DefaultAccountChanged -= OnDefaultAccountChanged;
        }

        protected override async void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // A default account changed while the page was away (its handler detached) drops the
            // old account's manager, so the list below is loaded again for the new one.
            if (_manager != null && _manager.GameAccount.EntityID != App.State.DefaultAccountEntityId)
                _manager = null;

            // 已有缓存列表且 manager 可用时不做重复加载
            if (_initialized && _manager != null && Servers.Count > 0)
            {
                return;
            }

            // Reached on first visit, after an account change cleared the state, or when the
            // previous load left the list empty.
            await InitAndLoadAsync();
        }

        private async Task InitAndLoadAsync()
        {
            // A Quariro login is required before any game account can be used, so nothing is
            // fetched without it.
            if (!QuariroClient.IsLogin())
            {
                ShowEmptyState("请先登录 Quariro 账号");
                return;
            }

            ShowLoading(true);

            // 初始化 ThridManager（必须先有绑定账号）
            if (!await EnsureDefaultManagerAsync())
            {
                ShowLoading(false);
                ShowEmptyState("默认游戏账号未登录，请在账号页重新登录并设为默认");
                return;
            }

            // Marked initialized before fetching, so a later return to this page after a failed
            // fetch depends only on whether Servers is empty.
            _initialized = true;
            await RefreshServersAsync();
        }

        /// <summary>
        /// Clears all cached results so no list from the old account stays on screen. If the page
        /// is not loaded, the reload waits for the next OnNavigatedTo, which sees _initialized as
        /// false.
        /// </summary>
        private async void OnDefaultAccountChanged()
        {
            _loadGeneration++;
            _manager = null;
            _initialized = false;
            _currentPage = 0;
            _searchKey = string.Empty;
            _allServers.Clear();
            Servers.Clear();

            if (!IsLoaded)
            {
                return;
            }

            await InitAndLoadAsync();
        }

        /// <summary>
        /// 确保已获取可用管理器，失败时按兜底顺序自动绑定一个账号并设为默认
        /// </summary>
        private async Task<bool> EnsureDefaultManagerAsync()
        {
            if (_manager != null)
            {
                return true;
            }

            try
            {
                _manager = await ThridManager.GetDefaultInstanceAsync();
            }
            catch
            {
                // 交给兜底流程处理
            }
            if (_manager != null)
            {
                return true;
            }

            try
            {
                var cache = ThridManager.GetGameAuthCache();
                var accounts = ThridManager.GetGameAccounts();

                // 1) 优先使用配置中的默认账号
                var preferred = accounts.FirstOrDefault(a => a.EntityID == cache.DefaultAccountEntityID)
                    ?? await ThridManager.GetDefaultAccountAsync();
                if (preferred != null)
                {
                    try
                    {
                        await ThridManager.SetDefaultAccountAsync(preferred);
                        _manager = await ThridManager.GetDefaultInstanceAsync();
                    }
                    catch
                    {
                        // 默认账号设置失败时继续尝试其它账号
                    }
                }

                if (_manager != null)
                {
                    return true;
                }

                // 2) 默认账号失效则自动切换到可用账号
                foreach (var account in accounts)
                {
                    // Skips the preferred account because it has already been tried above.
                    if (preferred != null && account.EntityID == preferred.EntityID)
                    {
                        continue;
                    }

                    try
                    {
                        await ThridManager.SetDefaultAccountAsync(account);
                        _manager = await ThridManager.GetDefaultInstanceAsync();
                        if (_manager != null)
                        {
                            return true;
                        }
                    }
                    catch
                    {
                        // 单个账号失败继续尝试下一个
                    }
                }
            }
            catch
            {
                // 无可用账号或账号服务未初始化
            }

            // Reached when every attempt failed or threw, so this is false unless a manager was
            // assigned along the way.
            return _manager != null;
        }

        /// <summary>
        /// Any exception from either loader ends in the empty state, which also clears both lists.
        /// Only a successful load reaches the filter and paging step.
        /// </summary>
        private async Task RefreshServersAsync()
        {
            var load = ++_loadGeneration;
            ShowLoading(true);
            try
            {
                if (_isRentalMode)
                    await LoadRentalServersAsync(load);
                else
                    await LoadOfficialServersAsync(load);
            }
            catch
            {
                if (load != _loadGeneration) return;
                ShowLoading(false);
                ShowEmptyState("加载服务器列表失败");
                return;
            }

            if (load != _loadGeneration) return;
            ShowLoading(false);
            ApplySearchAndPaging();
        }

        private void ShowLoading(bool show)
        {
            // Guards against the named element not being assigned yet.
            if (LoadingState == null) return;
            LoadingState.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            if (show)
                EmptyState.Visibility = Visibility.Collapsed;
        }

        private async Task LoadOfficialServersAsync(int load)
        {
            // The official list comes from one call. _allServers is cleared only after that call
            // succeeds, so a failed call leaves the previous items in place.
            var games = await _manager!.GameAPI.GetNetGameListAsync();
            if (load != _loadGeneration) return;
            _allServers.Clear();
            foreach (var game in games)
            {
                try
                {
                    bool fav = false;
                    // A failed favourite lookup leaves the item unstarred instead of dropping it.
                    try { if (game.EntityID != null) fav = ThridManager.GetGameAuthCache().IsStarGame(game.EntityID); } catch { }
                    _allServers.Add(new ServerItem(
                        game.Name ?? "未知",
                        game.EntityID ?? "",
                        game.OnlineCount ?? 0,
                        game.BriefSummary ?? "",
                        game.MCVersionName ?? "",
                        fav)
                    {
                        GameId = game.EntityID,
                        GameType = "NET_GAME",
                        ImageUrl = game.ImageURL ?? game.TitleImageURL
                    });
                }
                catch { }
            }
        }

        private async Task LoadRentalServersAsync(int load)
        {
            _allServers.Clear();
            int offset = 0;

            while (true)
            {
                // Example: 250 rented servers give requests at offsets 0, 100 and 200. The third
                // batch of 50 is shorter than 100, so the loop stops. With exactly 200 servers,
                // the third request returns none and the check at the top of the loop stops it.
                var games = await _manager!.GameAPI.GetRentalGameListAsync(offset, "", RentalFetchBatchSize);
                if (load != _loadGeneration) return;
                if (games.Count == 0)
                    break;

                foreach (var game in games)
                {
                    try
                    {
                        bool fav = false;
                        try { if (game.EntityID != null) fav = ThridManager.GetGameAuthCache().IsStarGame(game.EntityID); } catch { }
                        _allServers.Add(new ServerItem(
                            game.Name ?? "未知",
                            game.EntityID ?? "",
                            game.PlayerCount,
                            game.BriefSummary ?? "",
                            game.MCVersion ?? "",
                            fav)
                        {
                            GameId = game.EntityID,
                            GameType = "SERVER_GAME",
                            ImageUrl = game.ImageURL
                        });
                    }
                    catch { }
                }

                if (games.Count < RentalFetchBatchSize)
                    break;

                offset += games.Count;
            }
        }

        /// <summary>根据搜索关键词和分页状态刷新可见列表</summary>
        private void ApplySearchAndPaging()
        {
            // Favourites come first, then higher player counts, then names in case-insensitive
            // order.
            var filtered = _allServers.Where(s => MatchServer(s, _searchKey))
                                      .OrderByDescending(s => s.IsFavorite)  // 收藏项优先
                                      .ThenByDescending(s => s.PlayerCount)  // 其次按在线人数
                                      .ThenBy(s => s.Name, StringComparer.OrdinalIgnoreCase)
                                      .ToList();

            // At least one page, so an empty result still reads 1 / 1. If a new filter leaves
            // fewer pages, the index is clamped; for example, page index 2 with 5 matches drops to
            // 0.
            int totalPages = Math.Max(1, (int)Math.Ceiling(filtered.Count / (double)PageSize));
            if (_currentPage >= totalPages) _currentPage = totalPages - 1;

            // Page index 2 skips 18 items and takes up to 9, so it holds items 19 to 27.
            var page = filtered.Skip(_currentPage * PageSize).Take(PageSize).ToList();
            Servers.Clear();
            foreach (var item in page)
                Servers.Add(item);

            if (PageIndicator != null)
                PageIndicator.Text = $"第 {_currentPage + 1} / {totalPages} 页";
            if (PrevPageBtn != null)
                PrevPageBtn.IsEnabled = _currentPage > 0;
            if (NextPageBtn != null)
                NextPageBtn.IsEnabled = _currentPage + 1 < totalPages;

            UpdateEmptyState();
        }

        /// <summary>
        /// 支持拼音首字母与小写查询的搜索匹配
        /// </summary>
        private bool MatchServer(ServerItem server, string keyword)
        {
            // A blank keyword matches every server.
            if (string.IsNullOrWhiteSpace(keyword)) return true;

            string query = keyword.Trim().ToUpperInvariant();
            // The pool is cached by name plus description, so it is built once per distinct pair
            // and reused across reloads and mode switches.
            string cacheKey = server.Name + "|" + server.Description;
            if (!_searchPoolCache.TryGetValue(cacheKey, out var pool))
            {
                string name = server.Name.ToUpperInvariant();
                string desc = (server.Description ?? string.Empty).ToUpperInvariant();
                string pinyin = TinyPinyin.PinyinHelper.GetPinyin(server.Name ?? string.Empty, "").ToUpperInvariant();
                string pinyinInitials = TinyPinyin.PinyinHelper.GetPinyinInitials(server.Name ?? string.Empty, "").ToUpperInvariant();
                // Joins the upper-cased name, description, full pinyin and pinyin initials, so
                // either Chinese text or a string of initials can match as a substring.
                pool = $"{name} {desc} {pinyin} {pinyinInitials}";
                _searchPoolCache[cacheKey] = pool;
            }

            return pool.Contains(query, StringComparison.OrdinalIgnoreCase);
        }

        private void ShowEmptyState(string msg)
        {
            // Clears both lists and disables paging, so an error message never shows beside stale
            // rows.
            Servers.Clear();
            _allServers.Clear();
            if (PageIndicator != null) PageIndicator.Text = "第 1 / 1 页";
            if (PrevPageBtn != null) PrevPageBtn.IsEnabled = false;
            if (NextPageBtn != null) NextPageBtn.IsEnabled = false;

            if (EmptyState == null) return;
            EmptyState.Visibility = Visibility.Visible;
            // In the page markup, the second child of EmptyState is the message TextBlock, and its
            // text is replaced here.
            if (EmptyState.Children.Count > 1)
            {
                if (EmptyState.Children[1] is TextBlock tb)
                    tb.Text = msg;
            }
        }

        private void UpdateEmptyState()
        {
            if (EmptyState == null) return;
            EmptyState.Visibility = Servers.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ServerItem_Click(object sender, ItemClickEventArgs e)
        {
            // Items without a game ID cannot be selected, so nothing is stored and no navigation
            // happens.
            if (e.ClickedItem is not ServerItem server || string.IsNullOrEmpty(server.GameId)) return;
            // The selection is stored in the app state before navigating, and the ServerItem
            // itself is passed to ServerRolePage.
            App.State.SetServer(server.GameId, server.GameType, server.Name);

            if (Parent is Frame frame)
                frame.Navigate(typeof(ServerRolePage), server, new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo
                {
                    Effect = Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionEffect.FromRight
                });
        }

        private void FavoriteToggle_Click(object sender, RoutedEventArgs e)
        {
            // The toggle's two-way binding to IsFavorite has already changed the item. The star is
            // saved only when a game ID exists and the user is logged in.
            if (sender is not Microsoft.UI.Xaml.Controls.Primitives.ToggleButton { DataContext: ServerItem server }) return;
            if (!string.IsNullOrEmpty(server.GameId))
            {
                try
                {
                    if (QuariroClient.IsLogin())
                    {
                        ThridManager.GetGameAuthCache().StarOrUnStarGame(server.GameId);
                    }
                }
                catch { }
            }
            // Sorts again so the changed item moves into or out of the favourites at the top.
            ApplySearchAndPaging();
        }

        private async void OfficialMode_Checked(object sender, RoutedEventArgs e)
        {
            // Guards against the handler running before SubtitleText is assigned.
            if (SubtitleText == null) return;
            SubtitleText.Text = "浏览并加入官方游戏服务器";
            _isRentalMode = false;
            _currentPage = 0;
            _searchKey = "";
            // Without a manager, the mode still switches, but only the empty message is shown.
            if (_manager == null)
            {
                ShowEmptyState("请先添加游戏账号");
                return;
            }
            await RefreshServersAsync();
        }

        private async void RentalMode_Checked(object sender, RoutedEventArgs e)
        {
            if (SubtitleText == null) return;
            SubtitleText.Text = "浏览可租赁的游戏服务器";
            // Switching mode discards the page and the search and fetches the other list again.
            _isRentalMode = true;
            _currentPage = 0;
            _searchKey = "";
            if (_manager == null)
            {
                ShowEmptyState("请先添加游戏账号");
                return;
            }
            await RefreshServersAsync();
        }

        // ==================== 分页 ====================

        private async void PrevPage_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing on the first page.
            if (_currentPage <= 0) return;
            _currentPage--;
            ApplySearchAndPaging();
            await Task.CompletedTask;
        }

        private async void NextPage_Click(object sender, RoutedEventArgs e)
        {
            // Counts matches with the same filter that ApplySearchAndPaging uses, so the page
            // index cannot pass the last page.
            int total = _allServers.Count(s => MatchServer(s, _searchKey));
            int totalPages = Math.Max(1, (int)Math.Ceiling(total / (double)PageSize));
            if (_currentPage + 1 >= totalPages) return;
            _currentPage++;
            ApplySearchAndPaging();
            await Task.CompletedTask;
        }

        // ==================== 搜索 ====================

        private async void SearchBox_QuerySubmitted(AutoSuggestBox s,
            AutoSuggestBoxQuerySubmittedEventArgs a)
        {
            // A new query always starts from the first page.
            _searchKey = a.QueryText?.Trim() ?? "";
            _currentPage = 0;
            ApplySearchAndPaging();
            await Task.CompletedTask;
        }
    }
}
