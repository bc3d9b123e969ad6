/*
 * The selection shared by the pages: the server picked in the server list, the role entered on the
 * role page, and the default game account. The default account id is read from the game account
 * cache each time, so it always matches what ThridManager uses; pages that change it go through
 * SetDefaultAccountAsync / ClearDefaultAccount, which raise DefaultAccountChanged on the caller's
 * (UI) thread.
 */
using Quariro.Helios.Client;
using WebSrv.Entities;

namespace Quariro.NEL.Services;

public sealed class AppState
{
    public string? SelectedGameId { get; private set; }
    public string? SelectedGameType { get; private set; }
    public string? SelectedServerName { get; private set; }
    public string? SelectedRoleName { get; set; }

    public event Action? DefaultAccountChanged;

    /// <summary>
    /// Null before sign-in or while no account is the default.
    /// </summary>
    public string? DefaultAccountEntityId
    {
        get
        {
            try
            {
                var id = ThridManager.GetGameAuthCache().DefaultAccountEntityID;
                return string.IsNullOrEmpty(id) ? null : id;
            }
            catch { return null; }
        }
    }

    /// <summary>
    /// A new server clears the role chosen for the previous one.
    /// </summary>
    public void SetServer(string gameId, string gameType, string name)
    {
        if (!string.Equals(SelectedGameId, gameId, StringComparison.Ordinal))
            SelectedRoleName = null;
        SelectedGameId = gameId;
        SelectedGameType = gameType;
        SelectedServerName = name;
    }

    public async Task SetDefaultAccountAsync(GameAccount account)
    {
        var before = DefaultAccountEntityId;
        await ThridManager.SetDefaultAccountAsync(account);
        if (!string.Equals(before, DefaultAccountEntityId, StringComparison.Ordinal))
            DefaultAccountChanged?.Invoke();
    }

    public void ClearDefaultAccount()
    {
        if (DefaultAccountEntityId is null) return;
        ThridManager.GetGameAuthCache().DefaultAccountEntityID = "";
        DefaultAccountChanged?.Invoke();
    }
}
