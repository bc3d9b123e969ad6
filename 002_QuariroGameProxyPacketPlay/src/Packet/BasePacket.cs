using DotNetty.Buffers;
using Quariro.Game.Proxy.Constant;

namespace Quariro.Game.Proxy.Packet;

/// <summary>
/// A game packet's body (without its length and id) for protocol versions from
/// StartProtocolVersion up to, not including, EndProtocolVersion (null: no end).
/// </summary>
public abstract class BasePacket
{
    public abstract int Id { get; }

    public abstract ProtocolVersion StartProtocolVersion { get; }

    public virtual ProtocolVersion? EndProtocolVersion => null;

    public virtual bool IsImplUpdate => false;

    public abstract object DeserializeData(IByteBuffer buffer);

    public abstract void SerializeData(IByteBuffer buffer);
}

internal static class ByteBufferExtensions
{
    public static int ReadVarInt(this IByteBuffer buffer)
    {
        int value = 0;
        for (int shift = 0; shift < 35; shift += 7)
        {
            byte b = buffer.ReadByte();
            value |= (b & 0x7F) << shift;
            if ((b & 0x80) == 0)
                return value;
        }
        throw new InvalidDataException("VarInt is too big");
    }

    public static void WriteVarInt(this IByteBuffer buffer, int value)
    {
        uint v = (uint)value;
        while (v >= 0x80)
        {
            buffer.WriteByte((byte)(v | 0x80));
            v >>= 7;
        }
        buffer.WriteByte((byte)v);
    }
}
