using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
namespace Quariro.IrcService.Contracts;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetOnlineStatsRequest : IMessage<GetOnlineStatsRequest>, IBufferMessage
{
    private static readonly MessageParser<GetOnlineStatsRequest> _parser = new MessageParser<GetOnlineStatsRequest>(() => new GetOnlineStatsRequest());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<GetOnlineStatsRequest> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => IrcServiceReflection.Descriptor.MessageTypes[17];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsRequest()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsRequest(GetOnlineStatsRequest other) : this()
    {
        subscriptionId_ = other.subscriptionId_;
        serverId_ = other.serverId_;
        token_ = other.token_;
        issuedAt_ = other.issuedAt_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetOnlineStatsRequest Clone()
    {
        return new GetOnlineStatsRequest(this);
    }

    public const int SubscriptionIdFieldNumber = 1;
    private string subscriptionId_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string SubscriptionId
    {
        get { return subscriptionId_; }
        set { subscriptionId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int ServerIdFieldNumber = 2;
    private string serverId_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ServerId
    {
        get { return serverId_; }
        set { serverId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int TokenFieldNumber = 3;
    private string token_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Token
    {
        get { return token_; }
        set { token_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int IssuedAtFieldNumber = 4;
    private long issuedAt_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long IssuedAt
    {
        get { return issuedAt_; }
        set { issuedAt_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetOnlineStatsRequest);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(GetOnlineStatsRequest other)
    {
        if (other is null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (SubscriptionId != other.SubscriptionId) return false;
        if (ServerId != other.ServerId) return false;
        if (Token != other.Token) return false;
        if (IssuedAt != other.IssuedAt) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (SubscriptionId.Length != 0) hash ^= SubscriptionId.GetHashCode();
        if (ServerId.Length != 0) hash ^= ServerId.GetHashCode();
        if (Token.Length != 0) hash ^= Token.GetHashCode();
        if (IssuedAt != 0L) hash ^= IssuedAt.GetHashCode();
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
        if (SubscriptionId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(SubscriptionId);
        }
        if (ServerId.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ServerId);
        }
        if (Token.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Token);
        }
        if (IssuedAt != 0L)
        {
            output.WriteRawTag(32);
            output.WriteInt64(IssuedAt);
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
        if (SubscriptionId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(SubscriptionId);
        if (ServerId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(ServerId);
        if (Token.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Token);
        if (IssuedAt != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(IssuedAt);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(GetOnlineStatsRequest other)
    {
        if (other is null) return;
        if (other.SubscriptionId.Length != 0) SubscriptionId = other.SubscriptionId;
        if (other.ServerId.Length != 0) ServerId = other.ServerId;
        if (other.Token.Length != 0) Token = other.Token;
        if (other.IssuedAt != 0L) IssuedAt = other.IssuedAt;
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
                case 10:
                    SubscriptionId = input.ReadString();
                    break;
                case 18:
                    ServerId = input.ReadString();
                    break;
                case 26:
                    Token = input.ReadString();
                    break;
                case 32:
                    IssuedAt = input.ReadInt64();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
