using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
namespace Quariro.IrcService.Contracts;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetOnlineStatsReply : IMessage<GetOnlineStatsReply>, IBufferMessage
{
    private static readonly MessageParser<GetOnlineStatsReply> _parser = new MessageParser<GetOnlineStatsReply>(() => new GetOnlineStatsReply());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<GetOnlineStatsReply> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => IrcServiceReflection.Descriptor.MessageTypes[18];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsReply()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsReply(GetOnlineStatsReply other) : this()
    {
        totalOnline_ = other.totalOnline_;
        serverOnline_ = other.serverOnline_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsReply Clone()
    {
        return new GetOnlineStatsReply(this);
    }

    public const int TotalOnlineFieldNumber = 1;
    private int totalOnline_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int TotalOnline
    {
        get { return totalOnline_; }
        set { totalOnline_ = value; }
    }

    public const int ServerOnlineFieldNumber = 2;
    private int serverOnline_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int ServerOnline
    {
        get { return serverOnline_; }
        set { serverOnline_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetOnlineStatsReply);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(GetOnlineStatsReply other)
    {
        if (other is null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (TotalOnline != other.TotalOnline) return false;
        if (ServerOnline != other.ServerOnline) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (TotalOnline != 0) hash ^= TotalOnline.GetHashCode();
        if (ServerOnline != 0) hash ^= ServerOnline.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (TotalOnline != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(TotalOnline);
        }
        if (ServerOnline != 0)
        {
            output.WriteRawTag(16);
            output.WriteInt32(ServerOnline);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (TotalOnline != 0) size += 1 + CodedOutputStream.ComputeInt32Size(TotalOnline);
        if (ServerOnline != 0) size += 1 + CodedOutputStream.ComputeInt32Size(ServerOnline);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(GetOnlineStatsReply other)
    {
        if (other is null) return;
        if (other.TotalOnline != 0) TotalOnline = other.TotalOnline;
        if (other.ServerOnline != 0) ServerOnline = other.ServerOnline;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 8:
                    TotalOnline = input.ReadInt32();
                    break;
                case 16:
                    ServerOnline = input.ReadInt32();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
