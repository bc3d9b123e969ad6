using DotNetty.Buffers;

namespace Quariro.Game.Proxy.Packet.Play;

public enum UseEntityType
{
    Interact = 0,
    Attack = 1,
    InteractAt = 2
}

/// <summary>
/// Serverbound use-entity (interact) packet: VarInt entity id, VarInt type, target x/y/z floats
/// only for InteractAt, VarInt hand only for Interact and InteractAt. Versions add fields after it.
/// </summary>
public abstract class DefaultUseEntity : BasePacket
{
    public int EntityId { get; set; }

    public UseEntityType Type { get; set; }

    public float TargetX { get; set; }

    public float TargetY { get; set; }

    public float TargetZ { get; set; }

    /// <summary>0 main hand, 1 off hand.</summary>
    public int Hand { get; set; }

    public override object DeserializeData(IByteBuffer buffer)
    {
        EntityId = buffer.ReadVarInt();
        Type = (UseEntityType)buffer.ReadVarInt();
        if (Type == UseEntityType.InteractAt)
        {
            TargetX = buffer.ReadFloat();
            TargetY = buffer.ReadFloat();
            TargetZ = buffer.ReadFloat();
        }
        if (Type != UseEntityType.Attack)
            Hand = buffer.ReadVarInt();
        return this;
    }

    public override void SerializeData(IByteBuffer buffer)
    {
        buffer.WriteVarInt(EntityId);
        buffer.WriteVarInt((int)Type);
        if (Type == UseEntityType.InteractAt)
        {
            buffer.WriteFloat(TargetX);
            buffer.WriteFloat(TargetY);
            buffer.WriteFloat(TargetZ);
        }
        if (Type != UseEntityType.Attack)
            buffer.WriteVarInt(Hand);
    }
}
