#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Quariro.IrcService.Contracts {

  /// <summary>Holder for reflection information generated from Protos/irc_service.proto</summary>
  public static class IrcServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/irc_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field that the static constructor assigns, so a reader never sees it
      // unassigned. If the static constructor throws, this access and every later one in the same
      // process fails with a TypeInitializationException, because the runtime does not retry it.
      get { return descriptor; }
    }
    /// <summary>
    /// Written in one place only, the static constructor. After that it stays fixed for the life of
    /// the process, so every caller shares the same descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per process and blocks other threads until it finishes, so no
    /// lock is needed around the assignment. The order matters: the bytes must be fully decoded
    /// before FromGeneratedCode can parse them, and the two dependency descriptors it reads must
    /// already be available.
    /// </summary>
    static IrcServiceReflection() {
      // The Base64 text is split into short literals and joined with string.Concat before
      // decoding, so the chunks only matter as one continuous string. If any chunk is edited by
      // hand, the decode can throw a FormatException or produce bytes that no longer match the
      // type table below. Either way the static constructor fails, and this class and every
      // message that relies on it become unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhQcm90b3MvaXJjX3NlcnZpY2UucHJvdG8SDm1pcmFjbGUuaXJjLnYxGh9n",
            "b29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGhNjbG91ZF9zZXJ2aWNl",
            "LnByb3RvIq4CCg1TdHJlYW1SZXF1ZXN0EhcKD3N1YnNjcmlwdGlvbl9pZBgB",
            "IAEoCRIRCgljbGllbnRfaWQYAiABKAkSGgoSbGFzdF9zZWVuX3NlcXVlbmNl",
            "GAMgASgDEicKA2FjaxgKIAEoCzIYLm1pcmFjbGUuaXJjLnYxLkFja0ZyYW1l",
            "SAASNQoNaGVhcnRiZWF0X2FjaxgLIAEoCzIcLm1pcmFjbGUuaXJjLnYxLkhl",
            "YXJ0YmVhdEFja0gAEjcKDmNoYW5uZWxfdXBkYXRlGAwgASgLMh0ubWlyYWNs",
            "ZS5pcmMudjEuQ2hhbm5lbFVwZGF0ZUgAEjEKB2NhdGNodXAYDSABKAsyHi5t",
            "aXJhY2xlLmlyYy52MS5DYXRjaHVwUmVxdWVzdEgAQgkKB3BheWxvYWQimgIK",
            "DlN0cmVhbVJlc3BvbnNlEhcKD3N1YnNjcmlwdGlvbl9pZBgBIAEoCRIXCg9z",
            "ZXF1ZW5jZV9jdXJzb3IYAiABKAMSNQoNbWVzc2FnZV9iYXRjaBgKIAEoCzIc",
            "Lm1pcmFjbGUuaXJjLnYxLk1lc3NhZ2VCYXRjaEgAEi4KCWhlYXJ0YmVhdBgL",
            "IAEoCzIZLm1pcmFjbGUuaXJjLnYxLkhlYXJ0YmVhdEgAEjEKC2Ryb3Bfbm90",
            "aWNlGAwgASgLMhoubWlyYWNsZS5pcmMudjEuRHJvcE5vdGljZUgAEjEKBnJl",
            "cGxheRgNIAEoCzIfLm1pcmFjbGUuaXJjLnYxLlJlcGxheURpcmVjdGl2ZUgA",
            "QgkKB3BheWxvYWQiRgoIQWNrRnJhbWUSHQoVY29uZmlybWVkX3NlcXVlbmNl",
            "X2lkGAEgASgDEhsKE2RlbGl2ZXJ5X2xhdGVuY3lfbXMYAiABKAMiKAoMSGVh",
            "cnRiZWF0QWNrEhgKEGNsaWVudF90aW1lc3RhbXAYASABKAMiSQoNQ2hhbm5l",
            "bFVwZGF0ZRI4CghjaGFubmVscxgBIAMoCzImLm1pcmFjbGUuY2xvdWQudjIu",
            "SXJjQ2hhbm5lbERlc2NyaXB0b3IiSQoOQ2F0Y2h1cFJlcXVlc3QSHwoXcmVx",
            "dWVzdGVkX2Zyb21fc2VxdWVuY2UYASABKAMSFgoObWF4X2JhdGNoX3NpemUY",
            "AiABKAUiTwoMTWVzc2FnZUJhdGNoEi4KCG1lc3NhZ2VzGAEgAygLMhwubWly",
            "YWNsZS5jbG91ZC52Mi5JcmNNZXNzYWdlEg8KB2Ryb3BwZWQYAiABKAUiVwoJ",
            "SGVhcnRiZWF0EjQKEHNlcnZlcl90aW1lc3RhbXAYASABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wEhQKDGJhY2tsb2dfc2l6ZRgCIAEoAyItCgpE",
            "cm9wTm90aWNlEg8KB2Ryb3BwZWQYASABKAUSDgoGcmVhc29uGAIgASgJIlkK",
            "D1JlcGxheURpcmVjdGl2ZRIVCg1mcm9tX3NlcXVlbmNlGAEgASgDEhMKC3Rv",
            "X3NlcXVlbmNlGAIgASgDEhoKEnJlcXVpcmVzX2Z1bGxfc3luYxgDIAEoCCJh",
            "Cg5QdWJsaXNoUmVxdWVzdBItCgdtZXNzYWdlGAEgASgLMhwubWlyYWNsZS5j",
            "bG91ZC52Mi5JcmNNZXNzYWdlEg0KBXRva2VuGAIgASgJEhEKCWlzc3VlZF9h",
            "dBgDIAEoAyJDCgxQdWJsaXNoUmVwbHkSEAoIYWNjZXB0ZWQYASABKAgSDAoE",
            "aW5mbxgCIAEoCRITCgtzZXF1ZW5jZV9pZBgDIAEoAyLhAQoZVXBzZXJ0U3Vi",
            "c2NyaXB0aW9uUmVxdWVzdBIXCg9zdWJzY3JpcHRpb25faWQYASABKAkSDwoH",
            "dXNlcl9pZBgCIAEoCRIRCglyb2xlX25hbWUYAyABKAkSEQoJc2VydmVyX2lk",
            "GAQgASgJEjgKCGNoYW5uZWxzGAUgAygLMiYubWlyYWNsZS5jbG91ZC52Mi5J",
            "cmNDaGFubmVsRGVzY3JpcHRvchIYChBwcmVmZXJfc3RyZWFtaW5nGAYgASgI",
            "Eg0KBXRva2VuGAcgASgJEhEKCWlzc3VlZF9hdBgIIAEoAyJxChdVcHNlcnRT",
            "dWJzY3JpcHRpb25SZXBseRIQCghhY2NlcHRlZBgBIAEoCBIMCgRpbmZvGAIg",
            "ASgJEhcKD3N1YnNjcmlwdGlvbl9pZBgDIAEoCRIdChVoZWFydGJlYXRfaW50",
            "ZXJ2YWxfbXMYBCABKAMiVQoYQ2xvc2VTdWJzY3JpcHRpb25SZXF1ZXN0EhcK",
            "D3N1YnNjcmlwdGlvbl9pZBgBIAEoCRINCgV0b2tlbhgCIAEoCRIRCglpc3N1",
            "ZWRfYXQYAyABKAMiOAoWQ2xvc2VTdWJzY3JpcHRpb25SZXBseRIQCghhY2Nl",
            "cHRlZBgBIAEoCBIMCgRpbmZvGAIgASgJInoKEUdldEJhY2tsb2dSZXF1ZXN0",
            "EhcKD3N1YnNjcmlwdGlvbl9pZBgBIAEoCRIVCg1mcm9tX3NlcXVlbmNlGAIg",
            "ASgDEhMKC21heF9iYXRjaGVzGAMgASgFEg0KBXRva2VuGAQgASgJEhEKCWlz",
            "c3VlZF9hdBgFIAEoAyJlChVHZXRPbmxpbmVTdGF0c1JlcXVlc3QSFwoPc3Vi",
            "c2NyaXB0aW9uX2lkGAEgASgJEhEKCXNlcnZlcl9pZBgCIAEoCRINCgV0b2tl",
            "bhgDIAEoCRIRCglpc3N1ZWRfYXQYBCABKAMiQgoTR2V0T25saW5lU3RhdHNS",
            "ZXBseRIUCgx0b3RhbF9vbmxpbmUYASABKAUSFQoNc2VydmVyX29ubGluZRgC",
            "IAEoBTKkBAoGSXJjSHViEk8KCk9wZW5TdHJlYW0SHS5taXJhY2xlLmlyYy52",
            "MS5TdHJlYW1SZXF1ZXN0Gh4ubWlyYWNsZS5pcmMudjEuU3RyZWFtUmVzcG9u",
            "c2UoATABEkcKB1B1Ymxpc2gSHi5taXJhY2xlLmlyYy52MS5QdWJsaXNoUmVx",
            "dWVzdBocLm1pcmFjbGUuaXJjLnYxLlB1Ymxpc2hSZXBseRJoChJVcHNlcnRT",
            "dWJzY3JpcHRpb24SKS5taXJhY2xlLmlyYy52MS5VcHNlcnRTdWJzY3JpcHRp",
            "b25SZXF1ZXN0GicubWlyYWNsZS5pcmMudjEuVXBzZXJ0U3Vic2NyaXB0aW9u",
            "UmVwbHkSZQoRQ2xvc2VTdWJzY3JpcHRpb24SKC5taXJhY2xlLmlyYy52MS5D",
            "bG9zZVN1YnNjcmlwdGlvblJlcXVlc3QaJi5taXJhY2xlLmlyYy52MS5DbG9z",
            "ZVN1YnNjcmlwdGlvblJlcGx5ElEKCkdldEJhY2tsb2cSIS5taXJhY2xlLmly",
            "Yy52MS5HZXRCYWNrbG9nUmVxdWVzdBoeLm1pcmFjbGUuaXJjLnYxLlN0cmVh",
            "bVJlc3BvbnNlMAESXAoOR2V0T25saW5lU3RhdHMSJS5taXJhY2xlLmlyYy52",
            "MS5HZXRPbmxpbmVTdGF0c1JlcXVlc3QaIy5taXJhY2xlLmlyYy52MS5HZXRP",
            "bmxpbmVTdGF0c1JlcGx5Qh+qAhxNaXJhY2xlLklyY1NlcnZpY2UuQ29udHJh",
            "Y3RzYgZwcm90bzM="));
      // FromGeneratedCode parses the decoded bytes into a descriptor and links it to the
      // dependency array. The count and order of that array must line up with the imports recorded
      // in the bytes, here the well-known Timestamp descriptor first and then the cloud service
      // descriptor. The outer GeneratedClrTypeInfo passes null for file-level enums and
      // extensions, and then lists nineteen message entries. These are matched by position to the
      // messages declared in the bytes, so the list must keep the same order. Each entry gives the
      // CLR type, its static Parser, and its property names in field order; a name that does not
      // match a property breaks reflection over that field. For example, the StreamRequest entry
      // lists seven property names. Its second array names one oneof, Payload, and StreamResponse
      // does the same. Every other entry passes null there, because those messages declare no
      // oneof. The three trailing nulls in each entry mean the message has no nested enums,
      // extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Quariro.Common.Cloud.V2.CloudServiceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.StreamRequest), global::Quariro.IrcService.Contracts.StreamRequest.Parser, new[]{ "SubscriptionId", "ClientId", "LastSeenSequence", "Ack", "HeartbeatAck", "ChannelUpdate", "Catchup" }, new[]{ "Payload" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.StreamResponse), global::Quariro.IrcService.Contracts.StreamResponse.Parser, new[]{ "SubscriptionId", "SequenceCursor", "MessageBatch", "Heartbeat", "DropNotice", "Replay" }, new[]{ "Payload" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.AckFrame), global::Quariro.IrcService.Contracts.AckFrame.Parser, new[]{ "ConfirmedSequenceId", "DeliveryLatencyMs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.HeartbeatAck), global::Quariro.IrcService.Contracts.HeartbeatAck.Parser, new[]{ "ClientTimestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.ChannelUpdate), global::Quariro.IrcService.Contracts.ChannelUpdate.Parser, new[]{ "Channels" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.CatchupRequest), global::Quariro.IrcService.Contracts.CatchupRequest.Parser, new[]{ "RequestedFromSequence", "MaxBatchSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.MessageBatch), global::Quariro.IrcService.Contracts.MessageBatch.Parser, new[]{ "Messages", "Dropped" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.Heartbeat), global::Quariro.IrcService.Contracts.Heartbeat.Parser, new[]{ "ServerTimestamp", "BacklogSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.DropNotice), global::Quariro.IrcService.Contracts.DropNotice.Parser, new[]{ "Dropped", "Reason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.ReplayDirective), global::Quariro.IrcService.Contracts.ReplayDirective.Parser, new[]{ "FromSequence", "ToSequence", "RequiresFullSync" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.PublishRequest), global::Quariro.IrcService.Contracts.PublishRequest.Parser, new[]{ "Message", "Token", "IssuedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.PublishReply), global::Quariro.IrcService.Contracts.PublishReply.Parser, new[]{ "Accepted", "Info", "SequenceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest), global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest.Parser, new[]{ "SubscriptionId", "UserId", "RoleName", "ServerId", "Channels", "PreferStreaming", "Token", "IssuedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.UpsertSubscriptionReply), global::Quariro.IrcService.Contracts.UpsertSubscriptionReply.Parser, new[]{ "Accepted", "Info", "SubscriptionId", "HeartbeatIntervalMs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest), global::Quariro.IrcService.Contracts.CloseSubscriptionRequest.Parser, new[]{ "SubscriptionId", "Token", "IssuedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.CloseSubscriptionReply), global::Quariro.IrcService.Contracts.CloseSubscriptionReply.Parser, new[]{ "Accepted", "Info" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.GetBacklogRequest), global::Quariro.IrcService.Contracts.GetBacklogRequest.Parser, new[]{ "SubscriptionId", "FromSequence", "MaxBatches", "Token", "IssuedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest), global::Quariro.IrcService.Contracts.GetOnlineStatsRequest.Parser, new[]{ "SubscriptionId", "ServerId", "Token", "IssuedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Quariro.IrcService.Contracts.GetOnlineStatsReply), global::Quariro.IrcService.Contracts.GetOnlineStatsReply.Parser, new[]{ "TotalOnline", "ServerOnline" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
