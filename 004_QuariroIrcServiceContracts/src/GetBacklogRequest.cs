using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
namespace Quariro.IrcService.Contracts;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetBacklogRequest : IMessage<GetBacklogRequest>, IBufferMessage
{
    private static readonly MessageParser<GetBacklogRequest> _parser = new MessageParser<GetBacklogRequest>(() => new GetBacklogRequest());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<GetBacklogRequest> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => IrcServiceReflection.Descriptor.MessageTypes[16];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetBacklogRequest()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetBacklogRequest(GetBacklogRequest other) : this()
    {
        subscriptionId_ = other.subscriptionId_;
        fromSequence_ = other.fromSequence_;
        maxBatches_ = other.maxBatches_;
        token_ = other.token_;
        issuedAt_ = other.issuedAt_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetBacklogRequest Clone()
    {
        return new GetBacklogRequest(this);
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

    public const int FromSequenceFieldNumber = 2;
    private long fromSequence_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long FromSequence
    {
        get { return fromSequence_; }
        set { fromSequence_ = value; }
    }

    public const int MaxBatchesFieldNumber = 3;
    private int maxBatches_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int MaxBatches
    {
        get { return maxBatches_; }
        set { maxBatches_ = value; }
    }

    public const int TokenFieldNumber = 4;
    private string token_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Token
    {
        get { return token_; }
        set { token_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int IssuedAtFieldNumber = 5;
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
        return Equals(other as GetBacklogRequest);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(GetBacklogRequest other)
    {
        if (other is null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (SubscriptionId != other.SubscriptionId) return false;
        if (FromSequence != other.FromSequence) return false;
        if (MaxBatches != other.MaxBatches) return false;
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
        if (FromSequence != 0L) hash ^= FromSequence.GetHashCode();
        if (MaxBatches != 0) hash ^= MaxBatches.GetHashCode();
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
        if (FromSequence != 0L)
        {
            output.WriteRawTag(16);
            output.WriteInt64(FromSequence);
        }
        if (MaxBatches != 0)
        {
            output.WriteRawTag(24);
            output.WriteInt32(MaxBatches);
        }
        if (Token.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Token);
        }
        if (IssuedAt != 0L)
        {
            output.WriteRawTag(40);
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
        if (FromSequence != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(FromSequence);
        if (MaxBatches != 0) size += 1 + CodedOutputStream.ComputeInt32Size(MaxBatches);
        if (Token.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Token);
        if (IssuedAt != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(IssuedAt);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(GetBacklogRequest other)
    {
        if (other is null) return;
        if (other.SubscriptionId.Length != 0) SubscriptionId = other.SubscriptionId;
        if (other.FromSequence != 0L) FromSequence = other.FromSequence;
        if (other.MaxBatches != 0) MaxBatches = other.MaxBatches;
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
                case 16:
                    FromSequence = input.ReadInt64();
                    break;
                case 24:
                    MaxBatches = input.ReadInt32();
                    break;
                case 34:
                    Token = input.ReadString();
                    break;
                case 40:
                    IssuedAt = input.ReadInt64();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
