using DotNetty.Buffers;
using Quariro.Game.Proxy.Constant;

namespace Quariro.Game.Proxy.Packet.Play;

public class UseEntity_1_20 : DefaultUseEntity
{
    public bool Sneaking { get; set; }
    
    public override int Id => 0x10;

    public override ProtocolVersion StartProtocolVersion => ProtocolVersion.v1_20;

    public override ProtocolVersion? EndProtocolVersion => ProtocolVersion.v1_20_3;

    public override bool IsImplUpdate => true;

    public override object DeserializeData(IByteBuffer buffer)
    {
        base.DeserializeData(buffer);
        Sneaking = buffer.ReadBoolean();

        return this;
    }

    public override void SerializeData(IByteBuffer buffer)
    {
        base.SerializeData(buffer);
        buffer.WriteBoolean(Sneaking);
    }
}
