/*
 * Wraps a download entity as a component, copying its type, subtype and ID and indexing its
 * sub-entities by game version for direct per-version lookup.
 */
using WebSrv.Entities;

namespace Quariro.Thrid.Game;

/// <summary>
/// 下载组件。
/// </summary>
public class Component
{
    public EItemMasterType MasterType { get; protected set; }

    /// <summary>
    /// 具体的游戏类型，
    /// </summary>
    public int SubType { get; protected set; }

    /// <summary>
    /// 下载信息
    /// Filled only in the constructor.
    /// </summary>
    public Dictionary<EGameVersion, ItemDownloadSubEntity> DownInfos { get; }

    public string ID { get; protected set; }

    public Component(ItemDownloadEntity componentDownloadEntity)
    {
        SubType = componentDownloadEntity.SubType;
        MasterType = componentDownloadEntity.MasterType;
        ID = componentDownloadEntity.ItemID;
        DownInfos = new Dictionary<EGameVersion, ItemDownloadSubEntity>();
        // An empty SubEntities list leaves DownInfos empty rather than null.
        foreach (var downInfo in componentDownloadEntity.SubEntities)
        {
            // Indexer assignment lets a later sub-entity with the same version replace an earlier
            // one instead of throwing.
            DownInfos[downInfo.GameVerison] = downInfo;
        }
    }
}
