#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Quariro.IrcService.Contracts {
  public static class IrcHub
  {
    /// <summary>
    /// This string is the first segment of every call path, for example
    /// "/quariro.irc.v1.IrcHub/Publish". Client and server must use the same value. Changing it
    /// without regenerating both sides makes every call fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "quariro.irc.v1.IrcHub";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that support buffer writing are serialized straight into the transport's buffer,
      // so no intermediate byte array is allocated.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be set before anything is written to the buffer writer. The
        // transport uses it to size the frame.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The no-argument Complete is only valid after the buffer writer has been filled. Calling
        // the byte-array overload here as well would complete the context twice.
        context.Complete();
        return;
      }
      // This is the fallback for messages without buffer support. It costs one full byte-array
      // copy per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This is held in a static generic class, so the reflection check runs once per message type
      /// rather than once per message.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Parsing from the read-only sequence avoids copying the payload. The new-buffer path
      // allocates a fresh array for every incoming message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller is shared by the client and server sides of every method that uses its type.
    /// Both ends must therefore parse with the same generated parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.StreamRequest> __Marshaller_quariro_irc_v1_StreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.StreamRequest.Parser));
    /// <summary>
    /// OpenStream and GetBacklog both use this one marshaller. Replayed backlog items and live
    /// stream items are the same message type, so a client can pass both through the same handling
    /// code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.StreamResponse> __Marshaller_quariro_irc_v1_StreamResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.StreamResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.PublishRequest> __Marshaller_quariro_irc_v1_PublishRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.PublishRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.PublishReply> __Marshaller_quariro_irc_v1_PublishReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.PublishReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest> __Marshaller_quariro_irc_v1_UpsertSubscriptionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.UpsertSubscriptionReply> __Marshaller_quariro_irc_v1_UpsertSubscriptionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.UpsertSubscriptionReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.CloseSubscriptionRequest> __Marshaller_quariro_irc_v1_CloseSubscriptionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.CloseSubscriptionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.CloseSubscriptionReply> __Marshaller_quariro_irc_v1_CloseSubscriptionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.CloseSubscriptionReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.GetBacklogRequest> __Marshaller_quariro_irc_v1_GetBacklogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.GetBacklogRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.GetOnlineStatsRequest> __Marshaller_quariro_irc_v1_GetOnlineStatsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.GetOnlineStatsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Quariro.IrcService.Contracts.GetOnlineStatsReply> __Marshaller_quariro_irc_v1_GetOnlineStatsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Quariro.IrcService.Contracts.GetOnlineStatsReply.Parser));

    /// <summary>
    /// Both directions stream independently on one call. The method name string forms part of the
    /// wire path and must match the server's registration exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.StreamRequest, global::Quariro.IrcService.Contracts.StreamResponse> __Method_OpenStream = new grpc::Method<global::Quariro.IrcService.Contracts.StreamRequest, global::Quariro.IrcService.Contracts.StreamResponse>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "OpenStream",
        __Marshaller_quariro_irc_v1_StreamRequest,
        __Marshaller_quariro_irc_v1_StreamResponse);

    /// <summary>
    /// Publish is a single request and single reply. It does not go through the open duplex stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.PublishRequest, global::Quariro.IrcService.Contracts.PublishReply> __Method_Publish = new grpc::Method<global::Quariro.IrcService.Contracts.PublishRequest, global::Quariro.IrcService.Contracts.PublishReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Publish",
        __Marshaller_quariro_irc_v1_PublishRequest,
        __Marshaller_quariro_irc_v1_PublishReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest, global::Quariro.IrcService.Contracts.UpsertSubscriptionReply> __Method_UpsertSubscription = new grpc::Method<global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest, global::Quariro.IrcService.Contracts.UpsertSubscriptionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpsertSubscription",
        __Marshaller_quariro_irc_v1_UpsertSubscriptionRequest,
        __Marshaller_quariro_irc_v1_UpsertSubscriptionReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.CloseSubscriptionRequest, global::Quariro.IrcService.Contracts.CloseSubscriptionReply> __Method_CloseSubscription = new grpc::Method<global::Quariro.IrcService.Contracts.CloseSubscriptionRequest, global::Quariro.IrcService.Contracts.CloseSubscriptionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseSubscription",
        __Marshaller_quariro_irc_v1_CloseSubscriptionRequest,
        __Marshaller_quariro_irc_v1_CloseSubscriptionReply);

    /// <summary>
    /// GetBacklog takes one request and returns a stream of StreamResponse items. The server ends
    /// the stream by returning from its handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.GetBacklogRequest, global::Quariro.IrcService.Contracts.StreamResponse> __Method_GetBacklog = new grpc::Method<global::Quariro.IrcService.Contracts.GetBacklogRequest, global::Quariro.IrcService.Contracts.StreamResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetBacklog",
        __Marshaller_quariro_irc_v1_GetBacklogRequest,
        __Marshaller_quariro_irc_v1_StreamResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Quariro.IrcService.Contracts.GetOnlineStatsRequest, global::Quariro.IrcService.Contracts.GetOnlineStatsReply> __Method_GetOnlineStats = new grpc::Method<global::Quariro.IrcService.Contracts.GetOnlineStatsRequest, global::Quariro.IrcService.Contracts.GetOnlineStatsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetOnlineStats",
        __Marshaller_quariro_irc_v1_GetOnlineStatsRequest,
        __Marshaller_quariro_irc_v1_GetOnlineStatsReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 assumes IrcHub is the first service declared in its proto file. Adding a service
      // before it would make this return a different service's descriptor.
      get { return global::Quariro.IrcService.Contracts.IrcServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of IrcHub</summary>
    [grpc::BindServiceMethod(typeof(IrcHub), "BindService")]
    public abstract class IrcHubBase
    {
      /// <param name="requestStream">Used for reading requests from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task OpenStream(grpc::IAsyncStreamReader<global::Quariro.IrcService.Contracts.StreamRequest> requestStream, grpc::IServerStreamWriter<global::Quariro.IrcService.Contracts.StreamResponse> responseStream, grpc::ServerCallContext context)
      {
        // Any method a derived service does not override answers clients with Unimplemented at
        // call time. Nothing fails at startup, so a missing override only shows up when a client
        // calls it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// HTTP 下发：每次请求带 MNA JWT（jti），服务端抽界面身份，入 PG（与 sub_*_r 表语义一致）。
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Quariro.IrcService.Contracts.PublishReply> Publish(global::Quariro.IrcService.Contracts.PublishRequest request, grpc::ServerCallContext context)
      {
        // If Publish is not overridden, every call fails with Unimplemented. It does not fall back
        // to sending the message over OpenStream.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// HTTP 注册/刷新订阅元数据；需已 AUTH（jti=auth_jti 与频道 agent 一致）。operation=CLOSE_ALL 时等价于全退；其余必填 SubscriptionConfig。
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Quariro.IrcService.Contracts.UpsertSubscriptionReply> UpsertSubscription(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest request, grpc::ServerCallContext context)
      {
        // If UpsertSubscription is not overridden, both the CLOSE_ALL form and the config-carrying
        // form fail alike with Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// HTTP 关闭指定订阅：jti + channel_id + item_kind + item_ref_id；须已 AUTH。
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Quariro.IrcService.Contracts.CloseSubscriptionReply> CloseSubscription(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 服务端流：与 StreamEvent 同 schema（seq ≥ since_seq）。
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task GetBacklog(global::Quariro.IrcService.Contracts.GetBacklogRequest request, grpc::IServerStreamWriter<global::Quariro.IrcService.Contracts.StreamResponse> responseStream, grpc::ServerCallContext context)
      {
        // If the handler throws after writing some items, the client has already received those
        // items before it sees the error status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 满足条件的访客数量（频道内）；可选按 Region.country 过滤；须已 AUTH。
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Quariro.IrcService.Contracts.GetOnlineStatsReply> GetOnlineStats(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for IrcHub</summary>
    public class IrcHubClient : grpc::ClientBase<IrcHubClient>
    {
      /// <summary>Creates a new client for IrcHub</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public IrcHubClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for IrcHub that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public IrcHubClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected IrcHubClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected IrcHubClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncDuplexStreamingCall<global::Quariro.IrcService.Contracts.StreamRequest, global::Quariro.IrcService.Contracts.StreamResponse> OpenStream(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // With the defaults there are no extra headers and no deadline. The default token never
        // cancels, so a duplex stream opened this way stays open until one side completes it or
        // the channel shuts down.
        return OpenStream(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncDuplexStreamingCall<global::Quariro.IrcService.Contracts.StreamRequest, global::Quariro.IrcService.Contracts.StreamResponse> OpenStream(grpc::CallOptions options)
      {
        // The null host means the channel's default target is used. The returned call owns the
        // stream: the client must complete its request stream and dispose the call to release it.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_OpenStream, null, options);
      }
      /// <summary>
      /// HTTP 下发：每次请求带 MNA JWT（jti），服务端抽界面身份，入 PG（与 sub_*_r 表语义一致）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.PublishReply Publish(global::Quariro.IrcService.Contracts.PublishRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means the call can wait indefinitely for the reply.
        return Publish(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 下发：每次请求带 MNA JWT（jti），服务端抽界面身份，入 PG（与 sub_*_r 表语义一致）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.PublishReply Publish(global::Quariro.IrcService.Contracts.PublishRequest request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the reply or an error status arrives. From async
        // code, use PublishAsync instead.
        return CallInvoker.BlockingUnaryCall(__Method_Publish, null, options, request);
      }
      /// <summary>
      /// HTTP 下发：每次请求带 MNA JWT（jti），服务端抽界面身份，入 PG（与 sub_*_r 表语义一致）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.PublishReply> PublishAsync(global::Quariro.IrcService.Contracts.PublishRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PublishAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 下发：每次请求带 MNA JWT（jti），服务端抽界面身份，入 PG（与 sub_*_r 表语义一致）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.PublishReply> PublishAsync(global::Quariro.IrcService.Contracts.PublishRequest request, grpc::CallOptions options)
      {
        // The returned call must be awaited, or its response task observed, for a failure status
        // to surface as an RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_Publish, null, options, request);
      }
      /// <summary>
      /// HTTP 注册/刷新订阅元数据；需已 AUTH（jti=auth_jti 与频道 agent 一致）。operation=CLOSE_ALL 时等价于全退；其余必填 SubscriptionConfig。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.UpsertSubscriptionReply UpsertSubscription(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpsertSubscription(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 注册/刷新订阅元数据；需已 AUTH（jti=auth_jti 与频道 agent 一致）。operation=CLOSE_ALL 时等价于全退；其余必填 SubscriptionConfig。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.UpsertSubscriptionReply UpsertSubscription(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest request, grpc::CallOptions options)
      {
        // This blocks until the server replies. A failing status is thrown as RpcException rather
        // than returned in the reply.
        return CallInvoker.BlockingUnaryCall(__Method_UpsertSubscription, null, options, request);
      }
      /// <summary>
      /// HTTP 注册/刷新订阅元数据；需已 AUTH（jti=auth_jti 与频道 agent 一致）。operation=CLOSE_ALL 时等价于全退；其余必填 SubscriptionConfig。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.UpsertSubscriptionReply> UpsertSubscriptionAsync(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpsertSubscriptionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 注册/刷新订阅元数据；需已 AUTH（jti=auth_jti 与频道 agent 一致）。operation=CLOSE_ALL 时等价于全退；其余必填 SubscriptionConfig。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.UpsertSubscriptionReply> UpsertSubscriptionAsync(global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest request, grpc::CallOptions options)
      {
        // The request is serialized when the call starts. Changing the request object afterwards
        // does not affect what is sent.
        return CallInvoker.AsyncUnaryCall(__Method_UpsertSubscription, null, options, request);
      }
      /// <summary>
      /// HTTP 关闭指定订阅：jti + channel_id + item_kind + item_ref_id；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.CloseSubscriptionReply CloseSubscription(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CloseSubscription(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 关闭指定订阅：jti + channel_id + item_kind + item_ref_id；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.CloseSubscriptionReply CloseSubscription(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest request, grpc::CallOptions options)
      {
        // This blocks until the server replies. The subscription key fields in the request must
        // all be set by the caller; nothing here checks them.
        return CallInvoker.BlockingUnaryCall(__Method_CloseSubscription, null, options, request);
      }
      /// <summary>
      /// HTTP 关闭指定订阅：jti + channel_id + item_kind + item_ref_id；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.CloseSubscriptionReply> CloseSubscriptionAsync(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CloseSubscriptionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// HTTP 关闭指定订阅：jti + channel_id + item_kind + item_ref_id；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.CloseSubscriptionReply> CloseSubscriptionAsync(global::Quariro.IrcService.Contracts.CloseSubscriptionRequest request, grpc::CallOptions options)
      {
        // Failures arrive as an RpcException when the response task is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_CloseSubscription, null, options, request);
      }
      /// <summary>
      /// 服务端流：与 StreamEvent 同 schema（seq ≥ since_seq）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Quariro.IrcService.Contracts.StreamResponse> GetBacklog(global::Quariro.IrcService.Contracts.GetBacklogRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The items are read through the returned call's response stream. Dispose the call if
        // reading stops early, so the server-side stream is cancelled.
        return GetBacklog(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 服务端流：与 StreamEvent 同 schema（seq ≥ since_seq）。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Quariro.IrcService.Contracts.StreamResponse> GetBacklog(global::Quariro.IrcService.Contracts.GetBacklogRequest request, grpc::CallOptions options)
      {
        // Without a deadline, a backlog read that never ends keeps the call open until it is
        // disposed or cancelled.
        return CallInvoker.AsyncServerStreamingCall(__Method_GetBacklog, null, options, request);
      }
      /// <summary>
      /// 满足条件的访客数量（频道内）；可选按 Region.country 过滤；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.GetOnlineStatsReply GetOnlineStats(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetOnlineStats(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 满足条件的访客数量（频道内）；可选按 Region.country 过滤；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Quariro.IrcService.Contracts.GetOnlineStatsReply GetOnlineStats(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest request, grpc::CallOptions options)
      {
        // This blocks until the count is returned. Sending the request again can give a different
        // count as visitors come and go.
        return CallInvoker.BlockingUnaryCall(__Method_GetOnlineStats, null, options, request);
      }
      /// <summary>
      /// 满足条件的访客数量（频道内）；可选按 Region.country 过滤；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.GetOnlineStatsReply> GetOnlineStatsAsync(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetOnlineStatsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 满足条件的访客数量（频道内）；可选按 Region.country 过滤；须已 AUTH。
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Quariro.IrcService.Contracts.GetOnlineStatsReply> GetOnlineStatsAsync(global::Quariro.IrcService.Contracts.GetOnlineStatsRequest request, grpc::CallOptions options)
      {
        // The count reflects the server's view at the moment it handles the request.
        return CallInvoker.AsyncUnaryCall(__Method_GetOnlineStats, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override IrcHubClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build configured copies of the client, for example with a
        // different host. A subclass has to override it again, or those copies revert to
        // IrcHubClient.
        return new IrcHubClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(IrcHubBase serviceImpl)
    {
      // Each method descriptor can be added only once per definition. Every handler is bound to
      // the same implementation instance, so that instance serves all calls concurrently.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_OpenStream, serviceImpl.OpenStream)
          .AddMethod(__Method_Publish, serviceImpl.Publish)
          .AddMethod(__Method_UpsertSubscription, serviceImpl.UpsertSubscription)
          .AddMethod(__Method_CloseSubscription, serviceImpl.CloseSubscription)
          .AddMethod(__Method_GetBacklog, serviceImpl.GetBacklog)
          .AddMethod(__Method_GetOnlineStats, serviceImpl.GetOnlineStats).Build();
    }

    /// <summary>Register service method with binder</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, IrcHubBase serviceImpl)
    {
      // A null implementation still registers every method descriptor with a null handler. This
      // lets a binder list the service's methods without an instance; real serving needs a
      // non-null implementation.
      serviceBinder.AddMethod(__Method_OpenStream, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Quariro.IrcService.Contracts.StreamRequest, global::Quariro.IrcService.Contracts.StreamResponse>(serviceImpl.OpenStream));
      serviceBinder.AddMethod(__Method_Publish, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Quariro.IrcService.Contracts.PublishRequest, global::Quariro.IrcService.Contracts.PublishReply>(serviceImpl.Publish));
      serviceBinder.AddMethod(__Method_UpsertSubscription, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Quariro.IrcService.Contracts.UpsertSubscriptionRequest, global::Quariro.IrcService.Contracts.UpsertSubscriptionReply>(serviceImpl.UpsertSubscription));
      serviceBinder.AddMethod(__Method_CloseSubscription, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Quariro.IrcService.Contracts.CloseSubscriptionRequest, global::Quariro.IrcService.Contracts.CloseSubscriptionReply>(serviceImpl.CloseSubscription));
      // GetBacklog is bound as server streaming to match its descriptor. A mismatch between the
      // handler kind and the descriptor's method type would not bind.
      serviceBinder.AddMethod(__Method_GetBacklog, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Quariro.IrcService.Contracts.GetBacklogRequest, global::Quariro.IrcService.Contracts.StreamResponse>(serviceImpl.GetBacklog));
      serviceBinder.AddMethod(__Method_GetOnlineStats, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Quariro.IrcService.Contracts.GetOnlineStatsRequest, global::Quariro.IrcService.Contracts.GetOnlineStatsReply>(serviceImpl.GetOnlineStats));
    }

  }
}
#endregion
