/*
 * Keeps one settings object per user id, whose string properties and its account and starred-game
 * dictionaries all read and write through the base ConfigSection Prop helpers. For hands out the
 * shared instance, and the private constructor stops any other code from making a second one.
 * Methods that change a dictionary read it through the getter, change it in place, and then assign
 * it back through the setter, so every change passes through Prop with the new value. Accounts are
 * stored under their EntityID but found by scanning the values.
 */
using System.Collections.Concurrent;
using Quariro.Common;
using WebSrv.Entities;
using WebSrv.Abstractions;
using Quariro.Common.Config;

namespace WebSrv.Abstractions.Config;

public sealed class GameAuthCache : ConfigSection
{
    /// <summary>
    /// Keyed by user id and static, so an instance lives for the whole process once created.
    /// </summary>
    private static readonly ConcurrentDictionary<string, GameAuthCache> InsDict
        = new ConcurrentDictionary<string, GameAuthCache>();

    /// <summary>
    /// A hit is a plain lock-free read. On a miss a new object is built before GetOrAdd runs, and a
    /// thread that loses the race throws its copy away.
    /// </summary>
    public static GameAuthCache For(string userId)
    {
        if (InsDict.TryGetValue(userId, out var obj))
        {
            return obj;
        }
        else
        {
            // GetOrAdd hands every caller the one stored instance, even when two threads build
            // one at the same time.
            return InsDict.GetOrAdd(userId, new GameAuthCache(userId));
        }
    }

    private GameAuthCache(string userId):base(userId)
    {
    }

    public string DefaultAccountEntityID
    {
        get => Prop()!;
        set => Prop(value);
    }
  
    public string DeviceName
    {
        get => Prop()!;
        set => Prop(value);
    }

    public string DiskID
    {
        get => Prop()!;
        set => Prop(value);
    }

    public string MACAddress
    {
        get => Prop()!;
        set => Prop(value);
    }

    public string UDID
    {
        get => Prop()!;
        set => Prop(value);
    }
    public string UniqueID
    {
        get => Prop()!;
        set => Prop(value);
    }
    
    /// <summary>
    /// 设备标识码
    /// </summary>
    public string SharedDevice
    {
        get => Prop()!;
        set => Prop(value);
    }
    public string SharedDeviceKey
    {
        get => Prop()!;
        set => Prop(value);
    }

    public ConcurrentDictionary<string, GameAccount> Accounts
    {
        // A new empty dictionary is built on every read as the second argument to Prop, even when
        // one is already stored.
        get => Prop(()=> Accounts, new ConcurrentDictionary<string, GameAccount>())!;
        set => Prop(value, ()=> Accounts);
    }
    public ConcurrentDictionary<string,string> StarGames
    {
        get => Prop(()=> StarGames, new ConcurrentDictionary<string, string>())!;
        set => Prop(value, ()=> StarGames);
    }

    public bool IsStarGame(string gameId)
    {
        return StarGames.ContainsKey(gameId);
    }

    /// <summary>
    /// Toggles membership: a starred id is removed, otherwise it is added with the current local
    /// time as text, so a second call for the same id unstars it.
    /// </summary>
    public void StarOrUnStarGame(string gameId)
    {
       var starGames = StarGames;
       if (starGames.ContainsKey(gameId))
       {
           starGames.TryRemove(gameId, out var _);
       }
       else
       {
           starGames[gameId] = DateTime.Now.ToString();
       }

       StarGames = starGames;
    }
    
    public List<GameAccount> ListAccounts()
    {
        return Accounts.Values.ToList();
    }
    
    
    /// <summary>
    /// Looks up the old record by scanning for the same EntityID. A blank Remark or Nick on the new
    /// record is taken from the old one: an old Remark "main" and a new Remark "" keeps "main".
    /// Every entry with that EntityID is dropped before the record is stored under its EntityID
    /// key.
    /// </summary>
    public void AddOrUpdateGameAccount(GameAccount record)
    {
        var account = GetGameAccountByID(record.EntityID);
        if (account != null)
        {
            if (string.IsNullOrWhiteSpace(record.Remark))
            {
                record.Remark = account.Remark;
            }

            if (string.IsNullOrWhiteSpace(record.Nick))
            {
                record.Nick = account.Nick;
            }
            RemoveGameAccountById(record.EntityID);
        }
        
        var accounts = Accounts;
        accounts[record.EntityID] = record;
        Accounts = accounts;
    }
    
    /// <summary>
    /// Returns the first record whose Is4399 flag and Username both match, or null. If several
    /// match, the dictionary's enumeration order decides which one is returned.
    /// </summary>
    public GameAccount? GetGameAccount(string username,bool is4399 = false)
    {
        foreach (var record in Accounts.Values)
        {
            if (record.Is4399 == is4399 && record.Username == username)
            {
                return record;
            }
        }

        return null;
    }
    public GameAccount? GetGameAccountByID(string entityId)
    {
        foreach (var record in Accounts.Values)
        {
            if (record.EntityID == entityId) return record;
        }

        return null;
    }
    
    public void RemoveGameAccount(GameAccount account)
    {
        var accounts = Accounts;
        // Matches either the same EntityID or the same Is4399 and Username pair, so one call can
        // remove several entries. Keys are copied to a list before any removal.
        var keysToRemove = accounts
            .Where(kv => kv.Value.EntityID == account.EntityID
                         || (kv.Value.Is4399 == account.Is4399 && kv.Value.Username == account.Username))
            .Select(kv => kv.Key)
            .ToList();

        foreach (var key in keysToRemove)
        {
            accounts.TryRemove(key, out _);
        }

        Accounts = accounts;
    }

    public void RemoveGameAccountById(string entityID)
    {
        var accounts = Accounts;
        var keysToRemove = accounts
            .Where(kv => kv.Value.EntityID == entityID)
            .Select(kv => kv.Key)
            .ToList();

        foreach (var key in keysToRemove)
        {
            accounts.TryRemove(key, out _);
        }

        Accounts = accounts;
    }
}
