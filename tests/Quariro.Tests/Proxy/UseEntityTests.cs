using DotNetty.Buffers;
using Quariro.Game.Proxy.Packet.Play;

namespace Quariro.Tests.Proxy;

public class UseEntityTests
{
    [Theory]
    [InlineData(UseEntityType.Interact, 3)]   // id 300 (2 bytes), type, hand, sneaking
    [InlineData(UseEntityType.Attack, 2)]     // no hand, no target
    [InlineData(UseEntityType.InteractAt, 15)] // target x/y/z floats and hand
    public void Round_trips_each_action_with_sneaking(UseEntityType type, int bytesAfterId)
    {
        var packet = new UseEntity_1_20
        {
            EntityId = 300, Type = type, TargetX = 1.5f, TargetY = -2f, TargetZ = 0.25f, Hand = 1, Sneaking = true
        };
        var buffer = Unpooled.Buffer();
        packet.SerializeData(buffer);
        Assert.Equal(2 + bytesAfterId, buffer.ReadableBytes);

        var read = (UseEntity_1_20)new UseEntity_1_20().DeserializeData(buffer);

        Assert.Equal(0, buffer.ReadableBytes);
        Assert.Equal((300, type, true), (read.EntityId, read.Type, read.Sneaking));
        Assert.Equal(type == UseEntityType.Attack ? 0 : 1, read.Hand);
        Assert.Equal(type == UseEntityType.InteractAt ? (1.5f, -2f, 0.25f) : (0f, 0f, 0f),
            (read.TargetX, read.TargetY, read.TargetZ));
    }
}
