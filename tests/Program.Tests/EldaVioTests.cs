using System.Threading.Channels;
using EldaVio;
using Google.Protobuf;
using Grpc.Core;

namespace Program.Tests;

public class EldaVioTests
{
    private static DataMessage FullDataMessage() => new()
    {
        RcvNodeKey = "rcv-node", RcvUserKey = "rcv-user", RcvCommKey = "rcv-comm",
        SndNodeKey = "snd-node", SndUserKey = "snd-user", SndCommKey = "snd-comm",
        LoginToken = "token-1", UserId = "user01", VersionInfo = "1.2.3.4",
        NodeType = NodeType.ServerConnection, PhoneNumber = "01012345678", NodeInfo = "pc-01",
        CreateMessageTime = "20240305140709123", ModifyMessageTime = "20240305140710456",
        ResultCode = ResultCode.SuccessPartial, ResultErrorCode = ResultErrorCode.RequestError,
        ResultErrorMessage = "partly saved",
        Action = EldaVio.Action.PortalServiceCommonSendBizKakaoMessage, DataType = DataType.Json,
        DataContent = ByteString.CopyFrom(0, 1, 2, 254, 255), UseRelay = true,
    };

    public static TheoryData<IMessage> Messages() => new()
    {
        FullDataMessage(),
        new ClientInfo { UserKey = "u", SessionKey = "s", CommKey = "c", LoginToken = "t", UseRelay = true, IsWriting = true },
    };

    /// <summary>
    /// Every field set away from its default is written, read back equal, and goes on the wire under
    /// the number and wire type that the descriptor of Protos/quarelix.proto gives it.
    /// </summary>
    [Theory]
    [MemberData(nameof(Messages))]
    public void MessageIsReadBackWholeUnderTheDescriptorsFieldNumbers(IMessage message)
    {
        var bytes = message.ToByteArray();

        var parsed = message.Descriptor.Parser.ParseFrom(bytes);
        Assert.Equal(message, parsed);

        var seen = new List<int>();
        var input = new CodedInputStream(bytes);
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            var field = message.Descriptor.FindFieldByNumber(WireFormat.GetTagFieldNumber(tag));
            Assert.NotNull(field);
            var expectedWireType = field.FieldType is Google.Protobuf.Reflection.FieldType.String or Google.Protobuf.Reflection.FieldType.Bytes
                ? WireFormat.WireType.LengthDelimited : WireFormat.WireType.Varint;
            Assert.Equal(expectedWireType, WireFormat.GetTagWireType(tag));
            Assert.Equal(field.Accessor.GetValue(message), field.Accessor.GetValue(parsed));
            seen.Add(field.FieldNumber);
            input.SkipLastField();
        }
        Assert.Equal(message.Descriptor.Fields.InFieldNumberOrder().Select(f => f.FieldNumber), seen);
    }

    [Fact]
    public async Task CallDataReachesTheServiceAndReturnsItsReply()
    {
        var client = new MainService.MainServiceClient(new InProcessCallInvoker(new EchoService()));
        var request = FullDataMessage();

        var reply = await client.CallDataAsync(request).ResponseAsync;

        Assert.Equal(ResultCode.Success, reply.ResultCode);
        Assert.Equal(request.SndCommKey, reply.RcvCommKey);
        Assert.Equal(request.Action, reply.Action);
        Assert.Equal(request.DataContent, reply.DataContent);
    }

    [Fact]
    public async Task StreamDataCarriesEachMessageToTheServiceAndItsRepliesBack()
    {
        var client = new MainService.MainServiceClient(new InProcessCallInvoker(new EchoService()));
        using var call = client.StreamData();

        foreach (var key in new[] { "first", "second" })
        {
            await call.RequestStream.WriteAsync(new DataMessage { SndCommKey = key, Action = EldaVio.Action.CommonKeepAlive });
        }
        await call.RequestStream.CompleteAsync();

        var replies = new List<DataMessage>();
        while (await call.ResponseStream.MoveNext(CancellationToken.None))
        {
            replies.Add(call.ResponseStream.Current);
        }

        Assert.Equal(["first", "second"], replies.Select(r => r.RcvCommKey));
        Assert.All(replies, r => Assert.Equal(EldaVio.Action.CommonKeepAlive, r.Action));
    }

    /// <summary>
    /// A payload travels in DataContent and is read back by the DataType the message carries, as the
    /// clients do (serialize with a type, deserialize with message.DataType). JSON goes compressed.
    /// </summary>
    [Theory]
    [InlineData(DataType.Json)]
    [InlineData(DataType.Xml)]
    public void PayloadIsReadBackByTheDataTypeTheMessageCarries(DataType dataType)
    {
        var page = new PagedResult<string> { PagedList = ["a", "b"], TotalCount = 7, FilteredResultCount = 2, PageIndex = 3, TotalPageCount = 4 };
        var sent = new DataMessage { DataType = dataType, DataContent = ByteString.CopyFrom(SerializeUtil<PagedResult<string>>.SerializeBytes(page, dataType)) };

        var received = DataMessage.Parser.ParseFrom(sent.ToByteArray());
        var back = SerializeUtil<PagedResult<string>>.DeserializeBytes(received.DataContent.ToByteArray(), received.DataType);

        Assert.Equal(page.PagedList, back.PagedList);
        Assert.Equal((7, 2, 3, 4), (back.TotalCount, back.FilteredResultCount, back.PageIndex, back.TotalPageCount));
    }

    [Fact]
    public void JsonBytesAreGzipCompressedUnlessAskedNotTo()
    {
        var page = new PagedResult<int> { PagedList = [1, 2, 3] };

        var compressed = SerializeUtil<PagedResult<int>>.SerializeJsonBytes(page);
        var plain = SerializeUtil<PagedResult<int>>.SerializeJsonBytes(page, useCompress: false);

        Assert.Equal(new byte[] { 0x1f, 0x8b }, compressed[..2]);
        Assert.Equal((byte)'{', plain[0]);
        Assert.Equal(page.PagedList, MarshalingUtil.DeserializeJsonBytes<PagedResult<int>>(compressed).PagedList);
        Assert.Equal(page.PagedList, SerializeUtil<PagedResult<int>>.DeserializeJsonBytes(plain, useCompress: false).PagedList);
    }

    /// <summary>A TotalCount already above zero is kept; otherwise the filtered count stands in.</summary>
    [Theory]
    [InlineData(0, 5, 5)]
    [InlineData(40, 5, 40)]
    public void SetPagingResultKeepsAKnownTotalCount(int totalBefore, int filtered, int expectedTotal)
    {
        var response = new GetResponseBaseDTO<string> { TotalCount = totalBefore };

        response.SetPagingResult(new PagedResult<string> { PagedList = ["x"], FilteredResultCount = filtered, PageIndex = 2, TotalPageCount = 3 });

        Assert.Equal(expectedTotal, response.TotalCount);
        Assert.Equal((filtered, 2, 3), (response.FilteredResultCount, response.PageIndex, response.TotalPageCount));
        Assert.Equal(["x"], response.DataList);
    }

    private sealed class EchoService : MainService.MainServiceBase
    {
        private static DataMessage Reply(DataMessage request) => new()
        {
            RcvCommKey = request.SndCommKey,
            Action = request.Action,
            DataContent = request.DataContent,
            ResultCode = ResultCode.Success,
        };

        public override Task<DataMessage> CallData(DataMessage request, ServerCallContext context) => Task.FromResult(Reply(request));

        public override async Task StreamData(IAsyncStreamReader<DataMessage> requestStream, IServerStreamWriter<DataMessage> responseStream, ServerCallContext context)
        {
            while (await requestStream.MoveNext(context.CancellationToken))
            {
                await responseStream.WriteAsync(Reply(requestStream.Current));
            }
        }
    }

    /// <summary>
    /// Dispatches calls to the handlers that MainService.BindService registers, passing every
    /// message through the method's marshallers as a channel would.
    /// </summary>
    private sealed class InProcessCallInvoker : CallInvoker
    {
        private readonly Dictionary<string, Delegate> _handlers = new();

        public InProcessCallInvoker(MainService.MainServiceBase service) => MainService.BindService(new Binder(_handlers), service);

        private sealed class Binder(Dictionary<string, Delegate> handlers) : ServiceBinderBase
        {
            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler) => handlers[method.FullName] = handler;
            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, DuplexStreamingServerMethod<TRequest, TResponse> handler) => handlers[method.FullName] = handler;
        }

        private static T Pass<T>(Marshaller<T> marshaller, T message)
        {
            var wire = new Wire();
            marshaller.ContextualSerializer(message, wire);
            return marshaller.ContextualDeserializer(wire.Read());
        }

        /// <summary>The bytes of one message on their way: written by a serializer, read by a deserializer.</summary>
        private sealed class Wire : SerializationContext
        {
            private readonly System.Buffers.ArrayBufferWriter<byte> _buffer = new();
            private byte[] _payload;
            public override void Complete(byte[] payload) => _payload = payload;
            public override System.Buffers.IBufferWriter<byte> GetBufferWriter() => _buffer;
            public override void SetPayloadLength(int payloadLength) { }
            public override void Complete() => _payload = _buffer.WrittenSpan.ToArray();
            public DeserializationContext Read() => new Payload(_payload);
            private sealed class Payload(byte[] payload) : DeserializationContext
            {
                public override int PayloadLength => payload.Length;
                public override byte[] PayloadAsNewBuffer() => (byte[])payload.Clone();
                public override System.Buffers.ReadOnlySequence<byte> PayloadAsReadOnlySequence() => new(payload);
            }
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var handler = (UnaryServerMethod<TRequest, TResponse>)_handlers[method.FullName];
            var response = Task.Run(async () => Pass(method.ResponseMarshaller, await handler(Pass(method.RequestMarshaller, request), new Context(method.FullName))));
            return new AsyncUnaryCall<TResponse>(response, Task.FromResult(new Metadata()), () => Status.DefaultSuccess, () => new Metadata(), () => { });
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
            => AsyncUnaryCall(method, host, options, request).ResponseAsync.GetAwaiter().GetResult();

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
        {
            var handler = (DuplexStreamingServerMethod<TRequest, TResponse>)_handlers[method.FullName];
            var requests = new Pipe<TRequest>(method.RequestMarshaller);
            var responses = new Pipe<TResponse>(method.ResponseMarshaller);
            _ = Task.Run(async () =>
            {
                try { await handler(requests, responses, new Context(method.FullName)); responses.Complete(null); }
                catch (Exception ex) { responses.Complete(ex); }
            });
            return new AsyncDuplexStreamingCall<TRequest, TResponse>(requests, responses, Task.FromResult(new Metadata()), () => Status.DefaultSuccess, () => new Metadata(), () => { });
        }

        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request) => throw new NotSupportedException();
        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options) => throw new NotSupportedException();

        private sealed class Pipe<T>(Marshaller<T> marshaller) : IAsyncStreamReader<T>, IServerStreamWriter<T>, IClientStreamWriter<T>
        {
            private readonly Channel<T> _channel = Channel.CreateUnbounded<T>();
            public T Current { get; private set; }
            public WriteOptions WriteOptions { get; set; }
            public async Task<bool> MoveNext(CancellationToken cancellationToken)
            {
                if (!await _channel.Reader.WaitToReadAsync(cancellationToken)) return false;
                Current = await _channel.Reader.ReadAsync(cancellationToken);
                return true;
            }
            public Task WriteAsync(T message) => _channel.Writer.WriteAsync(Pass(marshaller, message)).AsTask();
            public Task CompleteAsync() { Complete(null); return Task.CompletedTask; }
            public void Complete(Exception error) => _channel.Writer.TryComplete(error);
        }

        private sealed class Context(string method) : ServerCallContext
        {
            protected override string MethodCore => method;
            protected override string HostCore => "in-process";
            protected override string PeerCore => "in-process";
            protected override DateTime DeadlineCore => DateTime.MaxValue;
            protected override Metadata RequestHeadersCore { get; } = new();
            protected override CancellationToken CancellationTokenCore => CancellationToken.None;
            protected override Metadata ResponseTrailersCore { get; } = new();
            protected override Status StatusCore { get; set; }
            protected override WriteOptions WriteOptionsCore { get; set; }
            protected override AuthContext AuthContextCore => new(null, new Dictionary<string, List<AuthProperty>>());
            protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) => throw new NotSupportedException();
            protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
        }
    }
}
