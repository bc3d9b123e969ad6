/*
 * Shows the chosen character's current skin and cape, and lets the player browse, search, preview
 * and apply skins from the store catalogue. On navigation it obtains an account manager, resolves
 * the character by name and reads its current textures. It then loads a first catalogue page and
 * keeps fetching the remaining pages in the background so that name searches cover the whole
 * catalogue. Every result goes into one de-duplicated list, which the filter routine re-sorts and
 * slices eight rows at a time into the list view after every change. The foreground and background
 * loaders share the _isLoadingMore flag, so only one fetch runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Quariro.Helios.Client;
using RestSharp;
using WebSrv.Abstractions;
using WebSrv.Abstractions.Request;
using WebSrv.Entities;
using WebSrv.Entities.Requests;

namespace Quariro.NEL.Views.Servers;

public sealed partial class ServerSkinPage : Page
{
    /// <summary>
    /// Set from the navigation parameter. Loaders and buttons return early or show a warning while
    /// this is null.
    /// </summary>
    private ServerItem? _server;
    private string? _roleName;
    /// <summary>
    /// Stays null when EnsureManagerAsync cannot obtain an instance, and every server call then
    /// returns early.
    /// </summary>
    private ThridManager? _manager;
    /// <summary>
    /// Resolved by exact character name. ApplySkinBtn_Click refuses to run without it.
    /// </summary>
    private RoleEntity? _roleEntity;
    /// <summary>
    /// Decides which texture game types count as current, both when reading skins and when applying
    /// them.
    /// </summary>
    private EGameType _gameType;

    /// <summary>
    /// Accumulated catalogue. Every insert first scans the whole list with All on SkinId, so
    /// duplicates never enter but each insert costs time proportional to the list length.
    /// </summary>
    private readonly List<SkinPickItem> _allSkins = [];
    /// <summary>
    /// Next server offset for each category key ("normal", "vip", "limited"). A missing key means
    /// offset 0, and an initial load clears all three.
    /// </summary>
    private readonly Dictionary<string, int> _categoryOffsets = new(StringComparer.Ordinal);
    /// <summary>
    /// Reentrancy guard shared by LoadSkinsAsync and LoadAllRemainingSkinsAsync. A call that finds
    /// it set returns at once instead of waiting.
    /// </summary>
    private bool _isLoadingMore;
    /// <summary>
    /// Recomputed after every fetch. It is true when at least one category returned a full page of
    /// PageSize items.
    /// </summary>
    private bool _hasMorePages = true;
    /// <summary>
    /// Items requested per category per server call, so one fetch can return up to 150 items.
    /// </summary>
    private const int PageSize = 50;
    /// <summary>
    /// Rows shown per display page.
    /// </summary>
    private const int DisplayPageSize = 8;
    /// <summary>
    /// Zero-based display page index. ApplyFilterAndDisplay clamps it into range after every filter
    /// change.
    /// </summary>
    private int _displayPage;
    /// <summary>
    /// Ordinal id of the equipped skin. It puts that skin first in the list, marks its row and
    /// disables Apply for it.
    /// </summary>
    private string? _currentSkinId;
    private string? _currentCapeId;
    /// <summary>
    /// Survives list rebuilds because the selection handler ignores a lost selection.
    /// BuildSkinListRow uses it for the selection indicator.
    /// </summary>
    private SkinPickItem? _selectedSkin;

    public ServerSkinPage() => InitializeComponent();

    /// <summary>
    /// The parameter must be a ServerSkinPageContext; otherwise a warning is shown and nothing
    /// loads. The manager is awaited before the page load because LoadSkinPageAsync stops without
    /// it.
    /// </summary>
    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);

        if (e.Parameter is not ServerSkinPageContext context)
        {
            ShowInfo("缺少页面参数", InfoBarSeverity.Warning);
            return;
        }

        _server = context.Server;
        _roleName = context.RoleName;
        // "SERVER_GAME" maps to GAMECHAT, and any other value, null included, maps to
        // SERVICE_GAME. ResolveSkinTargetGameTypes expands both values to the same four types.
        _gameType = _server.GameType == "SERVER_GAME" ? EGameType.GAMECHAT : EGameType.SERVICE_GAME;

        BreadcrumbRoleText.Text = _roleName;

        await EnsureManagerAsync();
        await LoadSkinPageAsync();
    }

    /// <summary>
    /// Tries the default instance first. If that throws or returns null, it fetches the default
    /// account, sets it as default and asks again. All failures are swallowed and leave _manager
    /// null, which LoadSkinPageAsync reports as a sign-in prompt.
    /// </summary>
    private async Task EnsureManagerAsync()
    {
        try
        {
            _manager = await ThridManager.GetDefaultInstanceAsync();
        }
        catch
        {
        }

        if (_manager is not null)
            return;

        try
        {
            var account = await ThridManager.GetDefaultAccountAsync();
            if (account is not null)
            {
                await ThridManager.SetDefaultAccountAsync(account);
                _manager = await ThridManager.GetDefaultInstanceAsync();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Runs in a fixed order: resolve the character, read the current textures, then load the
    /// catalogue. A missing character stops everything, while a texture read failure is only
    /// reported and the catalogue still loads.
    /// </summary>
    private async Task LoadSkinPageAsync()
    {
        if (_server is null || _manager is null || string.IsNullOrWhiteSpace(_roleName))
        {
            ShowInfo("请先登录并选择角色", InfoBarSeverity.Warning);
            return;
        }

        // Applying a skin needs the character's UserId, so the page cannot go further without this
        // entity.
        _roleEntity = await ResolveRoleAsync();
        if (_roleEntity is null)
        {
            ShowInfo("角色不存在，请返回重选", InfoBarSeverity.Warning);
            return;
        }

        try
        {
            // Throws on a non-zero response code, and the catch below turns that into the "read
            // failed" texts.
            var (currentSkin, currentCape) = await QueryCurrentTexturesAsync(_roleEntity, _gameType);
            _currentSkinId = currentSkin?.SkinID;
            _currentCapeId = currentCape?.SkinID;

            // The hidden id box mirrors the equipped skin until the user selects another item.
            SkinIdBox.Text = _currentSkinId ?? string.Empty;
            RefreshCurrentAppearanceSummary();

            // Passes a null URL so that SetPreviewAsync looks the thumbnail up by id.
            if (!string.IsNullOrWhiteSpace(_currentSkinId))
                await SetPreviewAsync(null, _currentSkinId);

            // Puts the detail panel in its empty state and disables Apply until a skin is
            // selected.
            UpdateSelectedSkinDetails(null);
        }
        catch (Exception ex)
        {
            CurrentSkinText.Text = "当前皮肤：读取失败";
            CurrentCapeText.Text = "当前披风：读取失败";
            ShowInfo("读取当前皮肤失败：" + ToFriendlyMessage(ex.Message, "接口异常"), InfoBarSeverity.Warning);
        }

        // Runs even when the texture read failed. It has already released _isLoadingMore when the
        // background loader starts next, so that loader's loop can begin.
        await LoadSkinsAsync(initial: true);

        // 后台预加载剩余所有页，让搜索可以覆盖完整商城数据
        _ = LoadAllRemainingSkinsAsync();
    }

    /// <summary>
    /// 对皮肤列表 3 个类别按 master_type=10 直接查询。
    /// "normal"  → search-by-type (master_type=10, vip=no,  is_purchased=0)  非VIP
    /// "vip"     → search-by-type (master_type=10, vip=yes, is_purchased=0)  VIP / 活动
    /// "limited" → search-by-type (master_type=10, activity_only=1, is_purchased=0) 限定
    /// 每次调用推进各自的 offset，合并去重后展示。
    /// </summary>
    private async Task LoadSkinsAsync(bool initial)
    {
        // A call that arrives while the background loader holds the flag does nothing, including a
        // refresh click.
        if (_isLoadingMore) return;
        _isLoadingMore = true;
        SkinLoadingRing.IsActive = true;

        try
        {
            // An initial load clears the offsets, so all three categories restart at offset 0 and
            // the list starts again from empty.
            if (initial)
            {
                _allSkins.Clear();
                _categoryOffsets.Clear();
                _hasMorePages = true;
                _displayPage = 0;
            }

            // 3 个类别独立 offset，每次取各自的下一页
            var newItems = await FetchNextSkinPageAsync();
            foreach (var item in newItems)
            {
                // Items already present are skipped, so reloading never produces duplicate rows.
                if (_allSkins.All(existing => existing.SkinId != item.SkinId))
                    _allSkins.Add(item);
            }

            ApplyFilterAndDisplay();
            RefreshCurrentAppearanceSummary();
            // Passes the remembered selection so its details stay shown after the rebuild.
            UpdateSelectedSkinDetails(_selectedSkin);

            // Falls back to the shop catalogue only when no category returned a full page and
            // nothing at all was collected, for example when every category query failed. Fallback
            // errors are swallowed and the empty-list placeholder remains.
            if (!_hasMorePages && _allSkins.Count == 0)
            {
                try
                {
                    var shopItems = await QuerySkinCatalogFromShopAsync();
                    foreach (var item in shopItems)
                    {
                        if (_allSkins.All(existing => existing.SkinId != item.SkinId))
                            _allSkins.Add(item);
                    }
                    ApplyFilterAndDisplay();
                    RefreshCurrentAppearanceSummary();
                    UpdateSelectedSkinDetails(_selectedSkin);
                }
                catch
                {
                }
            }
        }
        catch (Exception ex)
        {
            // FetchNextSkinPageAsync catches each category's errors itself, so exceptions here
            // come mainly from the UI update steps.
            ShowInfo("加载皮肤列表失败: " + ex.Message, InfoBarSeverity.Warning);
        }
        finally
        {
            // Runs on every path so the spinner and the guard are always released.
            SkinLoadingRing.IsActive = false;
            _isLoadingMore = false;
        }
    }

    /// <summary>用各类别各自的 offset 拉取下一页；没有任何类别返回满页时标记 _hasMorePages = false。</summary>
    private async Task<List<SkinPickItem>> FetchNextSkinPageAsync()
    {
        // Returns without touching _hasMorePages or the offsets.
        if (_manager is null) return [];

        // 每页都查这 3 个类别，各自推进独立 offset：
        var categories    = new[] { "normal",  "vip",  "limited" };
        // Builders in the same order as the categories array. They differ only in the VipOnly and
        // ActivityOnly filters, and each receives its own category's current offset.
        var categoryFuncs = new Func<int, ItemSearchByTypeRequest>[]
        {
            offset => new() { MasterTypeId = (int)EItemMasterType.SKIN, VipOnly = "no",  IsPurchased = 0, SortType = 13, AscFlag = 0,          Offset = offset, Length = PageSize, MinRarity = 0, Version = 1, UserItemCount = 0 },
            offset => new() { MasterTypeId = (int)EItemMasterType.SKIN, VipOnly = "yes", IsPurchased = 0, SortType = 13, AscFlag = 0,          Offset = offset, Length = PageSize, MinRarity = 0, Version = 1, UserItemCount = 0 },
            offset => new() { MasterTypeId = (int)EItemMasterType.SKIN, ActivityOnly = 1, IsPurchased = 0, SortType = 13, AscFlag = 0,          Offset = offset, Length = PageSize, MinRarity = 0, Version = 1, UserItemCount = 0 },
        };

        // Keyed by EntityID, so an item returned by several categories appears once, with the last
        // category's copy kept.
        var merged     = new Dictionary<string, ItemEntity>(StringComparer.Ordinal);
        var anyHasMore = false;

        for (var i = 0; i < categories.Length; i++)
        {
            var cat    = categories[i];
            var offset = _categoryOffsets.GetValueOrDefault(cat, 0);
            try
            {
                // Categories are queried one after another. An exception skips that category and
                // leaves its offset unchanged.
                var items = await RawSearchByTypeAsync(categoryFuncs[i](offset));
                foreach (var item in items)
                {
                    if (!string.IsNullOrWhiteSpace(item.EntityID))
                        merged[item.EntityID] = item;
                }

                // Advances by the number of items actually returned. For example, 50 items move
                // the next request from 0 to 50, while 30 items give offset 30 and do not count as
                // a full page.
                _categoryOffsets[cat] = offset + items.Count;
                if (items.Count >= PageSize) anyHasMore = true;
            }
            catch
            {
            }
        }

        // False only when no category filled a page. While any category still fills pages,
        // categories that are already exhausted keep being queried at offsets past their end.
        _hasMorePages = anyHasMore;

        // Newest publish time first, with ties broken by name ignoring case. ApplyFilterAndDisplay
        // later replaces this order with its own.
        return merged.Values
            .OrderByDescending(item => item.PublishTime)
            .ThenBy(item => item.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase)
            .Select(item =>
            {
                var id    = item.EntityID;
                var name  = item.Name ?? string.Empty;
                // Prefers the title image and falls back to the plain image.
                var image = item.TitleImageURL ?? item.ImageURL;
                var summary   = item.BriefSummary;
                var developer = item.DeveloperName;
                // Checks price fields in order: Diamonds, then Points, then Price, and "免费" when
                // none is positive. For example, Diamonds 0 and Points 120 give "120 绿宝石", and the
                // format drops trailing zeros, so 12.50 becomes "12.5".
                var price = item.Diamonds > 0
                    ? $"{item.Diamonds:0.##} 钻石"
                    : item.Points > 0
                        ? $"{item.Points:0.##} 绿宝石"
                        : item.Price > 0
                            ? $"{item.Price:0.##}"
                            : "免费";
                return new SkinPickItem(id, name, image, summary, developer, price);
            })
            .ToList();
    }

    /// <summary>
    /// Filters by a case-insensitive substring of the trimmed search text against Name, sorts,
    /// clamps the page index, then rebuilds every row.
    /// </summary>
    private void ApplyFilterAndDisplay()
    {
        var keyword = SkinSearchBox.Text?.Trim();
        var source = string.IsNullOrWhiteSpace(keyword)
            ? _allSkins
            : _allSkins.Where(s => s.Name.Contains(keyword, StringComparison.OrdinalIgnoreCase)).ToList();

        // Sorting descending on a boolean puts the equipped skin (true) first, and the rest follow
        // alphabetically.
        source = source
            .OrderByDescending(s => !string.IsNullOrWhiteSpace(_currentSkinId) && string.Equals(s.SkinId, _currentSkinId, StringComparison.Ordinal))
            .ThenBy(s => s.Name, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // Always at least one page, so an empty result shows "1 / 1". For example, 17 matches give
        // ceil(17 / 8) = 3 pages.
        var totalPages = Math.Max(1, (int)Math.Ceiling((double)source.Count / DisplayPageSize));
        // Pulls the index back when a narrower filter leaves fewer pages than before.
        if (_displayPage >= totalPages) _displayPage = totalPages - 1;
        if (_displayPage < 0) _displayPage = 0;

        // For example, page index 2 with 17 matches skips 16 and shows the single remaining item.
        var pageItems = source.Skip(_displayPage * DisplayPageSize).Take(DisplayPageSize).ToList();
        // Shows the plain total without a keyword, or "matches / total" while searching.
        SkinCountText.Text = string.IsNullOrWhiteSpace(keyword)
            ? $"{_allSkins.Count} 项"
            : $"{source.Count} / {_allSkins.Count}";

        // Clearing drops the list selection. The selection handler ignores that, so _selectedSkin
        // keeps its value.
        SkinListView.Items.Clear();
        // The placeholder row has no Tag, so selecting it is ignored.
        if (source.Count == 0)
        {
            SkinListView.Items.Add(new ListViewItem
            {
                Content = new TextBlock
                {
                    Text = string.IsNullOrWhiteSpace(keyword) ? "当前账号未查询到可用皮肤" : $"未找到包含 \"{keyword}\" 的皮肤",
                    Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"]
                }
            });
        }
        else
        {
            foreach (var skin in pageItems)
            {
                // The Tag carries the SkinPickItem that the selection handler reads back.
                SkinListView.Items.Add(new ListViewItem
                {
                    Content = BuildSkinListRow(skin),
                    Tag = skin,
                    Padding = new Thickness(0),
                    Background = new SolidColorBrush(ColorHelper.FromArgb(0, 0, 0, 0)),
                    HorizontalContentAlignment = HorizontalAlignment.Stretch
                });
            }
        }

        // Button states come from the clamped index. For example, index 2 of 3 pages disables
        // Next.
        PrevPageBtn.IsEnabled = _displayPage > 0;
        NextPageBtn.IsEnabled = _displayPage < totalPages - 1;
        PageInfoText.Text = $"第 {_displayPage + 1} / {totalPages} 页";
    }

    /// <summary>
    /// Resets to the first page. With a non-empty keyword and pages still pending, it waits for the
    /// full background load before filtering, so results cover the whole catalogue.
    /// </summary>
    private async void SkinSearchBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        _displayPage = 0;

        // 如果搜索条件非空且还有未加载的页面，继续加载以覆盖搜索范围
        var keyword = SkinSearchBox.Text?.Trim();
        // Skipped while another loader holds the guard. The filter then runs over the items loaded
        // so far.
        if (!string.IsNullOrWhiteSpace(keyword) && _hasMorePages && !_isLoadingMore)
            await LoadAllRemainingSkinsAsync();

        ApplyFilterAndDisplay();
    }

    private void PrevPage_Click(object sender, RoutedEventArgs e)
    {
        if (_displayPage > 0)
        {
            _displayPage--;
            ApplyFilterAndDisplay();
        }
    }

    /// <summary>
    /// Moves forward first; ApplyFilterAndDisplay clamps the index back if it went past the last
    /// page. A server fetch follows when the new page reaches the end of the loaded, filtered data.
    /// </summary>
    private async void NextPage_Click(object sender, RoutedEventArgs e)
    {
        _displayPage++;
        ApplyFilterAndDisplay();

        // 当显示页接近已加载数据尾部时，继续向服务器拉取
        var keyword = SkinSearchBox.Text?.Trim();
        var total = string.IsNullOrWhiteSpace(keyword)
            ? _allSkins.Count
            : _allSkins.Count(s => s.Name.Contains(keyword, StringComparison.OrdinalIgnoreCase));
        // For example, with 40 loaded matches, moving to index 4 gives (4 + 1) * 8 = 40 ≥ 40, so
        // another server page is requested.
        if ((_displayPage + 1) * DisplayPageSize >= total && _hasMorePages && !_isLoadingMore)
            await LoadSkinsAsync(initial: false);
    }

    /// <summary>
    /// Fetches page after page until no category fills a page. New items reach the UI thread in
    /// batches through the dispatcher. The guard stays held through each fetch and each 180 ms
    /// pause and is released only briefly between iterations, so foreground loads return early for
    /// the whole run.
    /// </summary>
    private async Task LoadAllRemainingSkinsAsync()
    {
        // Buffer of items not yet handed to the UI thread.
        var pending = new List<SkinPickItem>();

        while (_hasMorePages && !_isLoadingMore)
        {
            _isLoadingMore = true;
            try
            {
                var newItems = await FetchNextSkinPageAsync();
                pending.AddRange(newItems);

                // Flushes once 100 or more items are buffered, or on the last page, so with full
                // pages nearly every fetch flushes.
                if (pending.Count >= 100 || !_hasMorePages)
                {
                    // The lambda runs later on the UI thread while pending is cleared and reused,
                    // so it needs its own copy.
                    var batch = pending.ToList();
                    pending.Clear();

                    // Merges the batch with the same de-duplication and refreshes only the counts
                    // and paging labels. The visible rows are not rebuilt until the next render.
                    DispatcherQueue.TryEnqueue(() =>
                    {
                        foreach (var item in batch)
                        {
                            if (_allSkins.All(s => s.SkinId != item.SkinId))
                                _allSkins.Add(item);
                        }

                        var keyword = SkinSearchBox.Text?.Trim();
                        var total = string.IsNullOrWhiteSpace(keyword)
                            ? _allSkins.Count
                            : _allSkins.Count(s => s.Name.Contains(keyword, StringComparison.OrdinalIgnoreCase));
                        SkinCountText.Text = string.IsNullOrWhiteSpace(keyword)
                            ? $"{_allSkins.Count} 项"
                            : $"{total} / {_allSkins.Count}";

                        // Recomputes the page count from the current match count with the same
                        // ceiling formula used in ApplyFilterAndDisplay.
                        var totalPages = Math.Max(1, (int)Math.Ceiling((double)total / DisplayPageSize));
                        PageInfoText.Text = $"第 {_displayPage + 1} / {totalPages} 页";
                        NextPageBtn.IsEnabled = _displayPage < totalPages - 1;
                    });
                }

                // Pauses between fetches. Because this is inside the try, the guard is still held
                // during the pause.
                await Task.Delay(180);
            }
            catch
            {
                // Any exception ends the loop; the finally block still releases the guard.
                break;
            }
            finally
            {
                _isLoadingMore = false;
            }
        }

        // Items are left over only when the loop broke before a flush. They are merged and the
        // list is fully re-rendered.
        if (pending.Count > 0)
        {
            DispatcherQueue.TryEnqueue(() =>
            {
                foreach (var item in pending)
                {
                    if (_allSkins.All(s => s.SkinId != item.SkinId))
                        _allSkins.Add(item);
                }
                ApplyFilterAndDisplay();
            });
        }
    }

    /// <summary>
    /// Full reset and reload. Does nothing while the background loader holds the guard.
    /// </summary>
    private async void RefreshSkins_Click(object sender, RoutedEventArgs e)
    {
        await LoadSkinsAsync(initial: true);
    }

    /// <summary>
    /// Fetches the next server page for each category without resetting the offsets or the list.
    /// </summary>
    private async void LoadMore_Click(object sender, RoutedEventArgs e)
    {
        await LoadSkinsAsync(initial: false);
    }

    /// <summary>
    /// Lists only the first 100 characters for this game and picks one by exact, case-sensitive
    /// name. A character beyond that window or a null entity list yields null, which the caller
    /// reports.
    /// </summary>
    private async Task<RoleEntity?> ResolveRoleAsync()
    {
        if (_manager is null || _server is null || string.IsNullOrWhiteSpace(_roleName))
            return null;

        var listResp = await _manager.GameAPI.QueryCharacterListAsync(new QueryRoleListRequestDto
        {
            GameID = _server.GameId,
            GameType = _gameType,
            Offset = 0,
            Length = 100
        });

        return listResp.Entities?.FirstOrDefault(item => string.Equals(item.Name, _roleName, StringComparison.Ordinal))?.ToRaw();
    }

    /// <summary>
    /// Throws on a non-zero response code. It keeps only GAME_CLIENT and PERSONA textures, prefers
    /// textures whose game type is in the target set and falls back to any game type when none
    /// match.
    /// </summary>
    private async Task<(GameTextureEntity? Skin, GameTextureEntity? Cape)> QueryCurrentTexturesAsync(RoleEntity role, EGameType gameType)
    {
        if (_manager is null)
            return (null, null);

        var skinResp = await _manager.GameAPI.SkinAPI.QuerySkin(new QueryGameSkinRequest(role.UserId));
        if (skinResp.Code != 0)
            throw new InvalidOperationException(skinResp.Message ?? "读取当前皮肤失败");

        var matchGameTypes = ResolveSkinTargetGameTypes(gameType);
        var textures = (skinResp.Entities ?? [])
            .Where(texture => MatchSkinClientType(texture.ClientType))
            .ToList();

        // Non-default ids rank 0 and default ids rank 1. For example, textures with ids "10000"
        // and "abc" resolve to "abc". The sort is stable, so equal ranks keep the server's order.
        var currentSkin = textures
            .Where(texture => texture.SkinType == ESkinTextureType.SKIN && matchGameTypes.Contains(texture.GameType))
            .OrderBy(texture => IsDefaultSkinId(texture.SkinID) ? 1 : 0)
            .FirstOrDefault();

        // Used only when no skin texture matched the target game types.
        currentSkin ??= textures
            .Where(texture => texture.SkinType == ESkinTextureType.SKIN)
            .OrderBy(texture => IsDefaultSkinId(texture.SkinID) ? 1 : 0)
            .FirstOrDefault();

        // Capes take the first match with no default ranking, then fall back to any game type.
        var currentCape = textures.FirstOrDefault(texture =>
            texture.SkinType == ESkinTextureType.CAPE && matchGameTypes.Contains(texture.GameType));

        currentCape ??= textures.FirstOrDefault(texture => texture.SkinType == ESkinTextureType.CAPE);

        return (currentSkin, currentCape);
    }

    /// <summary>
    /// Posts the request as JSON and reads entity.list by hand, accepting several spellings of each
    /// key. Empty content or a different shape gives an empty list. Invalid JSON makes
    /// JsonDocument.Parse throw, which the caller catches for that category.
    /// </summary>
    private async Task<List<ItemEntity>> RawSearchByTypeAsync(ItemSearchByTypeRequest reqBody)
    {
        if (_manager is null) return [];
        var apiReq = new WebSrvRequest("/item/search-by-type", Method.Post);
        apiReq.AddJsonBody(reqBody);
        var resp = await _manager.GameAPI.ApiService.ExecuteDefault(apiReq, true);
        var content = resp?.Content;
        if (string.IsNullOrWhiteSpace(content)) return [];

        var results = new List<ItemEntity>();
        using var doc = JsonDocument.Parse(content);
        if (doc.RootElement.TryGetProperty("entity", out var entityEl) &&
            entityEl.TryGetProperty("list", out var listEl) &&
            listEl.ValueKind == JsonValueKind.Array)
        {
            foreach (var el in listEl.EnumerateArray())
            {
                var item = new ItemEntity();
                // Tries three id keys in turn. An item with none of them keeps a null id and is
                // dropped by FetchNextSkinPageAsync.
                item.EntityID          = ReadJsonStr(el, "entity_id") ?? ReadJsonStr(el, "id") ?? ReadJsonStr(el, "iid");
                item.Name              = ReadJsonStr(el, "name");
                item.TitleImageURL     = ReadJsonStr(el, "title_image_url") ?? ReadJsonStr(el, "titleImageUrl");
                item.ImageURL          = ReadJsonStr(el, "image_url") ?? ReadJsonStr(el, "imageUrl") ?? ReadJsonStr(el, "brief_image_url");
                item.BriefSummary      = ReadJsonStr(el, "brief_summary");
                item.DeveloperName     = ReadJsonStr(el, "developer_name");
                item.SecondaryTypeId   = ReadJsonStr(el, "secondary_type_id");

                // Accepts publish_time as either a JSON number or a numeric string. Anything else
                // leaves it unset and sorts as the entity's default.
                if (el.TryGetProperty("publish_time", out var ptEl))
                {
                    if (ptEl.TryGetUInt64(out var pt)) item.PublishTime = pt;
                    else if (ptEl.ValueKind == JsonValueKind.String && ulong.TryParse(ptEl.GetString(), out var pts)) item.PublishTime = pts;
                }

                // These fields are read only when the value is a JSON number. A quoted value is
                // ignored and the field stays unset.
                if (el.TryGetProperty("master_type_id", out var mtEl) && mtEl.TryGetInt32(out var mt)) item.MasterTypeID = mt;
                if (el.TryGetProperty("diamonds", out var diEl) && diEl.TryGetSingle(out var di)) item.Diamonds = di;
                if (el.TryGetProperty("points", out var poEl) && poEl.TryGetSingle(out var po)) item.Points = po;
                if (el.TryGetProperty("price", out var prEl) && prEl.TryGetSingle(out var pr)) item.Price = pr;

                results.Add(item);
            }
        }

        return results;
    }

    /// <summary>
    /// Fallback catalogue. It lists the game's shop item types, keeps those whose names match the
    /// appearance keywords, and orders them by numeric Sort, with non-numeric Sort values last. It
    /// reads up to 100 items per type and returns at most 60 de-duplicated items sorted by name.
    /// Any exception yields an empty list.
    /// </summary>
    private async Task<List<SkinPickItem>> QuerySkinCatalogFromShopAsync()
    {
        if (_manager is null || _server is null || string.IsNullOrWhiteSpace(_server.GameId))
            return [];

        try
        {
            var typesResp = await _manager.GameAPI.ItemPurchaseAPI.QueryShopItemType(new SearchShopItemTypeByGameRequest(_server.GameId));
            if (typesResp.Code != 0 || typesResp.Entities is null || typesResp.Entities.Count == 0)
                return [];

            var appearanceTypes = typesResp.Entities
                .Where(type => IsAppearanceType(type.Name))
                .OrderBy(type => int.TryParse(type.Sort, out var sort) ? sort : int.MaxValue)
                .ToList();

            if (appearanceTypes.Count == 0)
                return [];

            var result = new List<SkinPickItem>();
            var seen = new HashSet<string>(StringComparer.Ordinal);

            foreach (var type in appearanceTypes)
            {
                var itemResp = await _manager.GameAPI.ItemPurchaseAPI.QueryShopItem(new SearchShopItemByItemTypeRequest
                {
                    GCItemID = _server.GameId,
                    ItemType = type.EntityID,
                    Offset = 0,
                    Length = 100
                });

                if (itemResp.Code != 0 || itemResp.Entities is null)
                    continue;

                foreach (var shopItem in itemResp.Entities)
                {
                    // Prefers the item id stored in the shop item's Info JSON and falls back to
                    // the shop entry's own id.
                    var skinId = TryExtractSkinIdFromShopInfo(shopItem.Info) ?? shopItem.EntityID;
                    if (string.IsNullOrWhiteSpace(skinId))
                        continue;

                    // HashSet.Add returns false for an id already seen, so the first type in Sort
                    // order keeps the item.
                    if (!seen.Add(skinId))
                        continue;

                    // Shop entries carry no summary or author, and their price text tells the user
                    // to confirm in the shop, so the detail panel treats them as not free.
                    result.Add(new SkinPickItem(skinId, string.IsNullOrWhiteSpace(shopItem.Name) ? "未命名皮肤" : shopItem.Name, shopItem.ImageURL, null, null, "需前往商城确认"));
                }
            }

            // The 60-item cap is applied after sorting by name, so names alone decide which items
            // remain.
            return result
                .OrderBy(skin => skin.Name, StringComparer.OrdinalIgnoreCase)
                .Take(60)
                .ToList();
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Two-stage query. The typed API call is tried first; a success with any item of MasterTypeID
    /// 10 returns at once. A failure whose message contains "批量查询数量过多" also returns at once. Any
    /// other failure, or a success with no matching items, falls through to a raw POST with Version
    /// 1.
    /// </summary>
    private async Task<(List<ItemEntity> Items, string? ErrorMessage)> QuerySkinCatalogPageAsync(int offset, int length)
    {
        if (_manager is null)
            return ([], "账号未初始化");

        try
        {
            var availableResp = await _manager.GameAPI.ItemQueryAPI.QueryAvailable(new ItemAvailableQueryRequest
            {
                Offset = offset,
                Length = length,
                ItemType = EItemType.SERVER_GAME,
                MasterType = ((int)EItemMasterType.SKIN).ToString(),
                NetworkTag = true,
                Version = 0,
                IsHas = false
            });

            if (availableResp.Code == 0)
            {
                var filtered = (availableResp.Entities ?? []).Where(item => item.MasterTypeID == (int)EItemMasterType.SKIN).ToList();
                if (filtered.Count > 0)
                    return (filtered, null);
            }
            else
            {
                // ToFriendlyMessage strips the server text before the batch-size check, with
                // "Code=n" as the fallback.
                var message = ToFriendlyMessage(availableResp.Message, $"Code={availableResp.Code}");
                if (message.Contains("批量查询数量过多", StringComparison.Ordinal))
                    return ([], message);
            }
        }
        catch (Exception ex)
        {
            var message = ToFriendlyMessage(ex.Message, "接口异常");
            if (message.Contains("批量查询数量过多", StringComparison.Ordinal))
                return ([], message);
        }

        try
        {
            var request = new WebSrvRequest("/item/query/available", Method.Post);
            request.AddJsonBody(new ItemAvailableQueryRequest
            {
                Offset = offset,
                Length = length,
                ItemType = EItemType.SERVER_GAME,
                MasterType = ((int)EItemMasterType.SKIN).ToString(),
                NetworkTag = true,
                Version = 1,
                IsHas = false
            });
            // Unlike the search-by-type call, this request passes false as the second argument.
            var resp = await _manager.GameAPI.ApiService.ExecuteDefault(request, false);

            // A missing response or empty body counts as an empty result with no error.
            if (resp is null || string.IsNullOrWhiteSpace(resp.Content))
                return ([], null);

            if (resp.StatusCode != HttpStatusCode.OK)
                return ([], $"HTTP {(int)resp.StatusCode}");

            // GetInt32 throws when code is not an integer, and the outer catch turns that into an
            // error message.
            var root = JsonSerializer.Deserialize<JsonElement>(resp.Content, WebApiService.SerializerOptions);
            if (root.TryGetProperty("code", out var codeEl))
            {
                var codeVal = codeEl.GetInt32();
                if (codeVal != 0)
                {
                    var errMsg = root.TryGetProperty("message", out var msgEl) ? msgEl.GetString() : null;
                    return ([], ToFriendlyMessage(errMsg, $"Code={codeVal}"));
                }
            }

            var rawItems = new List<ItemEntity>();
            // The list is read from entity.list, or from a top-level entities array when that is
            // absent; with neither, the result is empty.
            if (root.TryGetProperty("entity", out var entityEl) && entityEl.TryGetProperty("list", out var listEl))
                rawItems = JsonSerializer.Deserialize<List<ItemEntity>>(listEl.GetRawText(), WebApiService.SerializerOptions) ?? [];
            else if (root.TryGetProperty("entities", out var entitiesEl))
                rawItems = JsonSerializer.Deserialize<List<ItemEntity>>(entitiesEl.GetRawText(), WebApiService.SerializerOptions) ?? [];

            // Both stages keep only items whose MasterTypeID is 10.
            return (rawItems.Where(item => item.MasterTypeID == (int)EItemMasterType.SKIN).ToList(), null);
        }
        catch (Exception ex)
        {
            return ([], ToFriendlyMessage(ex.Message, "读取皮肤商城失败"));
        }
    }

    /// <summary>
    /// Ignores placeholder rows and lost selections. It records the selection, syncs the hidden id
    /// box, fills the detail panel and previews the item's URL, looking the image up by id when the
    /// item has none.
    /// </summary>
    private async void SkinListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SkinListView.SelectedItem is not ListViewItem { Tag: SkinPickItem skin })
            return;

        _selectedSkin = skin;
        SkinIdBox.Text = skin.SkinId;
        UpdateSelectedSkinDetails(skin);
        await SetPreviewAsync(skin.PreviewUrl, skin.SkinId);
    }

    /// <summary>
    /// Requires both the character and a selection. The button stays disabled during the call so it
    /// cannot be submitted twice.
    /// </summary>
    private async void ApplySkinBtn_Click(object sender, RoutedEventArgs e)
    {
        if (_roleEntity is null)
        {
            ShowInfo("角色上下文丢失，请返回重进", InfoBarSeverity.Warning);
            return;
        }

        if (_selectedSkin is null)
        {
            ShowInfo("请先选择一个皮肤", InfoBarSeverity.Warning);
            return;
        }

        var skinId = _selectedSkin.SkinId;

        ApplySkinBtn.IsEnabled = false;
        try
        {
            // On success the equipped id changes, and the list re-render moves this skin to the
            // top with the current badge.
            await ApplySkinByIdAsync(_roleEntity, _gameType, skinId);
            _currentSkinId = skinId;
            SkinIdBox.Text = skinId;
            RefreshCurrentAppearanceSummary();
            ApplyFilterAndDisplay();
            UpdateSelectedSkinDetails(_selectedSkin);
            ShowInfo("皮肤已应用：" + _selectedSkin.Name, InfoBarSeverity.Success);
        }
        catch (Exception ex)
        {
            ShowInfo(ToFriendlyMessage(ex.Message, "应用皮肤失败"), InfoBarSeverity.Error);
        }
        finally
        {
            // Runs after success or failure and restores the button.
            ApplySkinBtn.IsEnabled = true;
        }
    }

    /// <summary>
    /// Reads the full texture settings and copies each entry. For every target game type it sets
    /// the skin id on the GAME_CLIENT SKIN entry, adding one if it is missing. It then sends the
    /// whole list, so capes and other entries are resent unchanged. For example, SERVICE_GAME
    /// expands to four game types, so up to four entries are updated or created.
    /// </summary>
    private async Task ApplySkinByIdAsync(RoleEntity role, EGameType gameType, string skinId)
    {
        if (_manager is null)
            throw new InvalidOperationException("账号实例未初始化");

        var skinResp = await _manager.GameAPI.SkinAPI.QuerySkin(new QueryGameSkinRequest(role.UserId));
        if (skinResp.Code != 0)
            throw new InvalidOperationException(skinResp.Message ?? "读取皮肤设置失败");

        // Copies only these six fields into new entities, which are then edited and sent back.
        var settings = (skinResp.Entities ?? [])
            .Select(texture => new GameTextureEntity
            {
                EntityID = texture.EntityID,
                GameType = texture.GameType,
                SkinType = texture.SkinType,
                SkinID = texture.SkinID,
                SkinMode = texture.SkinMode,
                ClientType = texture.ClientType
            })
            .ToList();

        foreach (var targetGameType in ResolveSkinTargetGameTypes(gameType))
        {
            var target = settings.FirstOrDefault(texture =>
                texture.GameType == targetGameType &&
                texture.ClientType == EGameClientType.GAME_CLIENT &&
                texture.SkinType == ESkinTextureType.SKIN);

            if (target is null)
            {
                // Entries created here have no EntityID.
                target = new GameTextureEntity
                {
                    GameType = targetGameType,
                    ClientType = EGameClientType.GAME_CLIENT,
                    SkinType = ESkinTextureType.SKIN
                };
                settings.Add(target);
            }

            target.SkinID = skinId;
        }

        var applyResp = await _manager.GameAPI.SkinAPI.SetSkinSettings(new GameSkinSettingsRequest
        {
            Settings = settings
        });

        // A non-zero code throws, and ApplySkinBtn_Click shows the message as an error.
        if (applyResp.Code != 0)
            throw new InvalidOperationException(applyResp.Message ?? "设置皮肤失败");
    }

    /// <summary>
    /// Uses the given URL, otherwise looks one up by id. An empty result, or a URL the Uri
    /// constructor rejects, shows the fallback text instead of an image.
    /// </summary>
    private async Task SetPreviewAsync(string? candidateUrl, string? skinId)
    {
        try
        {
            var resolvedUrl = string.IsNullOrWhiteSpace(candidateUrl)
                ? await ResolveSkinThumbnailUrlAsync(skinId)
                : candidateUrl;

            if (string.IsNullOrWhiteSpace(resolvedUrl))
            {
                PreviewImage.Source = null;
                PreviewFallbackText.Visibility = Visibility.Visible;
                return;
            }

            PreviewImage.Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri(resolvedUrl));
            PreviewFallbackText.Visibility = Visibility.Collapsed;
        }
        catch
        {
            PreviewImage.Source = null;
            PreviewFallbackText.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Tries three sources in order: a channel lookup with title images, a single-item query, then
    /// image patching for that item. Errors at each stage are swallowed so the next stage still
    /// runs; null means nothing was found.
    /// </summary>
    private async Task<string?> ResolveSkinThumbnailUrlAsync(string? skinId)
    {
        if (_manager is null || string.IsNullOrWhiteSpace(skinId))
            return null;

        try
        {
            var byChannel = await _manager.GameAPI.ItemQueryAPI.QueryItemByIDS(new SearchItemListWithItemChannelRequest
            {
                ItemIDList = [skinId],
                ChannelID = 24,
                IsHas = false,
                WithPrice = true,
                WithTitleImage = true
            });

            if (byChannel.Code == 0)
            {
                var matched = byChannel.Entities?.FirstOrDefault();
                // Returns only when at least one image field is non-blank, preferring the title
                // image.
                if (matched is not null && (!string.IsNullOrWhiteSpace(matched.TitleImageURL) || !string.IsNullOrWhiteSpace(matched.ImageURL)))
                    return matched.TitleImageURL ?? matched.ImageURL;
            }
        }
        catch
        {
        }

        try
        {
            var itemResp = await _manager.GameAPI.ItemQueryAPI.QueryItemByID(skinId);
            if (itemResp.Code == 0 && itemResp.Entity is not null)
            {
                var item = itemResp.Entity;
                if (!string.IsNullOrWhiteSpace(item.TitleImageURL) || !string.IsNullOrWhiteSpace(item.ImageURL))
                    return item.TitleImageURL ?? item.ImageURL;

                // Patching writes into the item itself, so the re-read below sees any URL it
                // found.
                await PatchSkinImageUrlsAsync([item]);
                return item.TitleImageURL ?? item.ImageURL;
            }
        }
        catch
        {
        }

        return null;
    }

    /// <summary>
    /// Collects the distinct ids whose items lack both images and looks them up through the channel
    /// API eight at a time. Found title images are written back into the items. Any exception
    /// abandons patching and leaves the items as they were.
    /// </summary>
    private async Task PatchSkinImageUrlsAsync(IReadOnlyList<ItemEntity> items)
    {
        if (_manager is null || items.Count == 0)
            return;

        var needPatch = items
            .Where(item => !string.IsNullOrWhiteSpace(item.EntityID) && string.IsNullOrWhiteSpace(item.TitleImageURL) && string.IsNullOrWhiteSpace(item.ImageURL))
            .Select(item => item.EntityID!)
            .Distinct(StringComparer.Ordinal)
            .ToList();

        if (needPatch.Count == 0)
            return;

        try
        {
            var imageMap = new Dictionary<string, string>(StringComparer.Ordinal);
            // For example, 19 ids give batches starting at 0, 8 and 16, with sizes 8, 8 and 3.
            for (var offset = 0; offset < needPatch.Count; offset += 8)
            {
                var batch = needPatch.Skip(offset).Take(8).ToList();
                var channelResp = await _manager.GameAPI.ItemChannelAPI.QueryByIDList(new SearchChannelByItemIDListRequest
                {
                    ChannelID = 24,
                    ItemIDList = batch
                });

                // A failed batch is skipped and later batches are still requested.
                if (channelResp.Code != 0 || channelResp.Entities is null)
                    continue;

                foreach (var entity in channelResp.Entities)
                {
                    if (!string.IsNullOrWhiteSpace(entity.ItemID) && !string.IsNullOrWhiteSpace(entity.TitleImageUrl))
                        imageMap[entity.ItemID] = entity.TitleImageUrl;
                }
            }

            foreach (var item in items)
            {
                if (!string.IsNullOrWhiteSpace(item.EntityID) && imageMap.TryGetValue(item.EntityID, out var image) && !string.IsNullOrWhiteSpace(image))
                {
                    item.TitleImageURL = image;
                    // ImageURL is filled only when it is null, so a value already present is kept.
                    item.ImageURL ??= image;
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shows the equipped skin's name once that skin is in the loaded list, and the raw id until
    /// then. It is called after every load so the name replaces the id when found. The cape always
    /// shows its raw id.
    /// </summary>
    private void RefreshCurrentAppearanceSummary()
    {
        var currentSkinName = !string.IsNullOrWhiteSpace(_currentSkinId)
            ? _allSkins.FirstOrDefault(item => string.Equals(item.SkinId, _currentSkinId, StringComparison.Ordinal))?.Name ?? _currentSkinId
            : "未设置";

        CurrentSkinText.Text = "当前皮肤：" + currentSkinName;
        CurrentCapeText.Text = string.IsNullOrWhiteSpace(_currentCapeId)
            ? "当前披风：未装备"
            : "当前披风：" + _currentCapeId;
    }

    /// <summary>
    /// A null skin resets the panel and disables Apply. Otherwise the panel is filled from the
    /// item, and Apply is disabled only when the item is already equipped.
    /// </summary>
    private void UpdateSelectedSkinDetails(SkinPickItem? skin)
    {
        if (skin is null)
        {
            SelectedSkinText.Text = "先从左侧选择一个外观";
            SelectedSkinStatusText.Text = "未选择外观";
            SelectedSkinAvailabilityText.Text = "未选择";
            SelectedSkinPriceText.Text = "--";
            SelectedSkinSummaryText.Text = "选择左侧皮肤后查看说明。";
            SelectedSkinMetaText.Text = "作者、价格等信息。";
            SelectedSkinHintText.Text = string.IsNullOrWhiteSpace(_currentSkinId)
                ? "当前角色尚未读取到皮肤。"
                : "当前角色皮肤已读取，可从左侧选择其它外观进行预览和应用。";
            ApplySkinBtn.IsEnabled = false;
            return;
        }

        var isCurrent = !string.IsNullOrWhiteSpace(_currentSkinId) && string.Equals(skin.SkinId, _currentSkinId, StringComparison.Ordinal);
        SelectedSkinText.Text = skin.Name;
        SelectedSkinStatusText.Text = isCurrent ? "当前已装备" : skin.PriceText;
        // Compares with "免费", the same text the price formatter and SkinPickItem use for items
        // without a price.
        SelectedSkinAvailabilityText.Text = skin.PriceText == "免费" ? "免费外观，可直接应用" : "需要先确认是否已拥有该外观";
        SelectedSkinPriceText.Text = skin.PriceText;
        SelectedSkinSummaryText.Text = string.IsNullOrWhiteSpace(skin.Summary) ? "暂无皮肤简介。" : skin.Summary;
        SelectedSkinMetaText.Text = string.IsNullOrWhiteSpace(skin.DeveloperName)
            ? "作者：未知"
            : "作者：" + skin.DeveloperName;
        SelectedSkinHintText.Text = isCurrent ? "当前角色已经在使用这个外观。" : "点击右侧按钮可将该外观应用到当前角色。";
        ApplySkinBtn.IsEnabled = !isCurrent;
    }

    /// <summary>
    /// Opens the shop page for the same server and character, and needs both.
    /// </summary>
    private void OpenShopBtn_Click(object sender, RoutedEventArgs e)
    {
        if (_server is null || string.IsNullOrWhiteSpace(_roleName))
        {
            ShowInfo("当前角色信息不完整，无法打开商城", InfoBarSeverity.Warning);
            return;
        }

        Frame.Navigate(typeof(ServerGameShopPage), new ServerGameShopContext { Server = _server, RoleName = _roleName }, new SlideNavigationTransitionInfo
        {
            Effect = SlideNavigationTransitionEffect.FromRight
        });
    }

    private static bool MatchSkinClientType(EGameClientType clientType)
    {
        return clientType == EGameClientType.GAME_CLIENT || clientType == EGameClientType.PERSONA;
    }

    /// <summary>
    /// Any of three related game types expands to a four-type set that includes UNDEFINED, and any
    /// other type maps only to itself. Both reading and applying skins use this set.
    /// </summary>
    private static HashSet<EGameType> ResolveSkinTargetGameTypes(EGameType gameType)
    {
        if (gameType == EGameType.SERVICE_GAME || gameType == EGameType.GAMECHAT || gameType == EGameType.CLIENT_USER_SERVER)
            return [EGameType.CLIENT_USER_SERVER, EGameType.GAMECHAT, EGameType.SERVICE_GAME, EGameType.UNDEFINED];

        return [gameType];
    }

    /// <summary>
    /// Used only for ranking, so these two fixed ids sort after every other skin.
    /// </summary>
    private static bool IsDefaultSkinId(string? skinId)
    {
        return string.Equals(skinId, "10000", StringComparison.Ordinal)
            || string.Equals(skinId, "10001", StringComparison.Ordinal);
    }

    /// <summary>
    /// Builds a four-column row: an accent bar for the selected or equipped skin, a 50×50 preview,
    /// a text stack and a badge. Rows are rebuilt on each render, so the bar shows _selectedSkin as
    /// it was at render time.
    /// </summary>
    private Grid BuildSkinListRow(SkinPickItem skin)
    {
        var isCurrent = !string.IsNullOrWhiteSpace(_currentSkinId) && string.Equals(skin.SkinId, _currentSkinId, StringComparison.Ordinal);
        var isSelected = _selectedSkin is not null && string.Equals(_selectedSkin.SkinId, skin.SkinId, StringComparison.Ordinal);

        var grid = new Grid
        {
            ColumnSpacing = 10,
            MinHeight = 68,
            Margin = new Thickness(8, 3, 8, 3)
        };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var indicator = new Border
        {
            Width = 3,
            Margin = new Thickness(0, 9, 0, 9),
            CornerRadius = new CornerRadius(999),
            Background = (isSelected || isCurrent)
                ? (Brush)Application.Current.Resources["AccentFillColorDefaultBrush"]
                : new SolidColorBrush(ColorHelper.FromArgb(0, 0, 0, 0))
        };
        Grid.SetColumn(indicator, 0);
        grid.Children.Add(indicator);

        var previewHost = new Border
        {
            Width = 50,
            Height = 50,
            CornerRadius = new CornerRadius(7),
            Background = (Brush)Application.Current.Resources["CardBackgroundFillColorSecondaryBrush"],
            BorderBrush = (Brush)Application.Current.Resources["CardStrokeColorDefaultBrush"],
            BorderThickness = new Thickness(1)
        };

        // Only absolute URIs get an image; anything else shows the placeholder icon. The catch
        // covers errors while building the image, not failed downloads.
        if (!string.IsNullOrWhiteSpace(skin.PreviewUrl) && Uri.TryCreate(skin.PreviewUrl, UriKind.Absolute, out var previewUri))
        {
            try
            {
                previewHost.Child = new Image
                {
                    Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(previewUri),
                    Stretch = Microsoft.UI.Xaml.Media.Stretch.UniformToFill
                };
            }
            catch
            {
                previewHost.Child = new FontIcon { Glyph = "\uE790", FontSize = 16, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            }
        }
        else
        {
            previewHost.Child = new FontIcon { Glyph = "\uE790", FontSize = 16, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }

        Grid.SetColumn(previewHost, 1);
        grid.Children.Add(previewHost);

        var infoPanel = new StackPanel { Spacing = 2, VerticalAlignment = VerticalAlignment.Center };
        infoPanel.Children.Add(new TextBlock
        {
            Text = string.IsNullOrWhiteSpace(skin.Name) ? "未命名皮肤" : skin.Name,
            Style = (Style)Application.Current.Resources["BodyStrongTextBlockStyle"],
            MaxLines = 1,
            TextTrimming = TextTrimming.CharacterEllipsis
        });
        // Free items show the free text twice, joined by a dot.
        infoPanel.Children.Add(new TextBlock
        {
            Text = skin.PriceText == "免费" ? "免费 · 免费" : skin.PriceText,
            Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"],
            Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
        });
        infoPanel.Children.Add(new TextBlock
        {
            Text = string.IsNullOrWhiteSpace(skin.Summary) ? "暂无外观说明。" : skin.Summary,
            MaxLines = 1,
            TextTrimming = TextTrimming.CharacterEllipsis,
            Style = (Style)Application.Current.Resources["CaptionTextBlockStyle"],
            Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"]
        });
        Grid.SetColumn(infoPanel, 2);
        grid.Children.Add(infoPanel);

        // The equipped skin gets one glyph in the accent brush; other rows get another glyph in
        // the tertiary brush.
        var currentBadge = new FontIcon
        {
            Glyph = isCurrent ? "\uE73E" : "\uE76C",
            FontSize = 12,
            VerticalAlignment = VerticalAlignment.Center,
            Foreground = isCurrent
                ? (Brush)Application.Current.Resources["AccentTextFillColorPrimaryBrush"]
                : (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"]
        };
        Grid.SetColumn(currentBadge, 3);
        grid.Children.Add(currentBadge);

        return grid;
    }

    private void BreadcrumbServers_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        => Frame.Navigate(typeof(ServerListPage), null, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });

    /// <summary>
    /// The roles page receives the server item as its parameter, so this does nothing without one.
    /// </summary>
    private void BreadcrumbRoles_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
    {
        if (_server is null) return;
        Frame.Navigate(typeof(ServerRolePage), _server, new SlideNavigationTransitionInfo { Effect = SlideNavigationTransitionEffect.FromLeft });
    }

    /// <summary>
    /// A single InfoBar is reused, so each message replaces the one before it.
    /// </summary>
    private void ShowInfo(string message, InfoBarSeverity severity)
    {
        InfoBar.Message  = message;
        InfoBar.Severity = severity;
        InfoBar.IsOpen   = true;
    }

    /// <summary>
    /// Trims the text and keeps what follows the first "Msg=" (ignoring case). Text containing both
    /// '&lt;' and '&gt;' is rejected as markup, and only the first line is kept. For example,
    /// "Code=5 Msg=Not enough\r\ntrace" becomes "Not enough", and blank input gives the fallback.
    /// </summary>
    private static string ToFriendlyMessage(string? raw, string fallback)
    {
        if (string.IsNullOrWhiteSpace(raw))
            return fallback;

        var text = raw.Trim();
        var idx = text.IndexOf("Msg=", StringComparison.OrdinalIgnoreCase);
        if (idx >= 0)
            text = text[(idx + 4)..].Trim();

        if (text.Contains('<') && text.Contains('>'))
            return fallback;

        var cut = text.IndexOfAny(['\r', '\n']);
        if (cut > 0)
            text = text[..cut].Trim();

        return string.IsNullOrWhiteSpace(text) ? fallback : text;
    }

    /// <summary>
    /// Case-insensitive keyword match in Chinese or English against the shop item type name; blank
    /// names never match.
    /// </summary>
    private static bool IsAppearanceType(string? name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return false;

        return name.Contains("外观", StringComparison.OrdinalIgnoreCase)
            || name.Contains("皮肤", StringComparison.OrdinalIgnoreCase)
            || name.Contains("时装", StringComparison.OrdinalIgnoreCase)
            || name.Contains("装扮", StringComparison.OrdinalIgnoreCase)
            || name.Contains("appearance", StringComparison.OrdinalIgnoreCase)
            || name.Contains("skin", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Info must be a JSON object. Its item id is read under three possible key names, and invalid
    /// JSON or a non-object gives null.
    /// </summary>
    private static string? TryExtractSkinIdFromShopInfo(string? info)
    {
        if (string.IsNullOrWhiteSpace(info))
            return null;

        try
        {
            using var doc = JsonDocument.Parse(info);
            if (doc.RootElement.ValueKind != JsonValueKind.Object)
                return null;

            return ReadJsonStr(doc.RootElement, "item_id")
                ?? ReadJsonStr(doc.RootElement, "itemId")
                ?? ReadJsonStr(doc.RootElement, "iid");
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Strings are returned as they are, numbers as raw text (12345 becomes "12345"), booleans as
    /// lowercase words, and objects, arrays and JSON null as null.
    /// </summary>
    private static string? ReadJsonStr(JsonElement element, string propertyName)
    {
        if (!element.TryGetProperty(propertyName, out var value))
            return null;
        return value.ValueKind switch
        {
            JsonValueKind.String => value.GetString(),
            JsonValueKind.Number => value.GetRawText(),
            JsonValueKind.True => "true",
            JsonValueKind.False => "false",
            _ => null
        };
    }

    /// <summary>
    /// Lightens the breadcrumb on hover; PointerExited restores the primary brush.
    /// </summary>
    private void Breadcrumb_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
    }

    private void Breadcrumb_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (sender is TextBlock tb)
            tb.Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
    }

    /// <summary>
    /// Immutable row model shared by the list rows, the detail panel and the preview.
    /// </summary>
    private sealed class SkinPickItem
    {
        public string SkinId { get; }
        public string Name { get; }
        public string? PreviewUrl { get; }
        public string? Summary { get; }
        public string? DeveloperName { get; }
        public string PriceText { get; }

        public SkinPickItem(string skinId, string name, string? previewUrl, string? summary, string? developerName, string? priceText)
        {
            SkinId = skinId;
            Name = name;
            PreviewUrl = previewUrl;
            Summary = summary;
            DeveloperName = developerName;
            // Blank price text becomes "免费", so PriceText is never null or blank, and
            // UpdateSelectedSkinDetails then treats the item as free.
            PriceText = string.IsNullOrWhiteSpace(priceText) ? "免费" : priceText;
        }
    }
}
