#nullable disable

using System.Collections.Generic;
using WebSrv.Entities;

namespace Quariro.Thrid.Game;

public class Component
{
    public Component(ItemDownloadEntity componentDownloadEntity)
    {
        this.SubType = componentDownloadEntity.SubType;
        this.MasterType = componentDownloadEntity.MasterType;
        this.ID = componentDownloadEntity.ItemID;
        // Keyed by game version, so a later sub-entity with the same version replaces an earlier
        // one.
        this.DownInfos = new Dictionary<EGameVersion, ItemDownloadSubEntity>();
        // An empty SubEntities list leaves DownInfos empty rather than null.
        foreach (ItemDownloadSubEntity componentDownloadSubEntity in componentDownloadEntity.SubEntities)
            this.DownInfos[componentDownloadSubEntity.GameVerison] = componentDownloadSubEntity;
    }

    public EItemMasterType MasterType { get; protected set; }

    public int SubType { get; protected set; }

    /// <summary>
    /// Filled only in the constructor.
    /// </summary>
    public Dictionary<EGameVersion, ItemDownloadSubEntity> DownInfos { get; }

    public string ID { get; protected set; }
}
