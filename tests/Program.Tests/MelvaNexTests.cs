using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EldaVio;
using Google.Protobuf;
using LanvoRix;
using MelvaNex;
using MelvaNex.Client;
using MelvaNex.Manager.Cache.Repository;

namespace Program.Tests;

public class MelvaNexTests
{
    #region cache repositories

    // The repositories' Add/Update/Remove are protected (the cache owner subclasses them); these
    // subclasses only open them to the tests.
    private sealed class AuthCodeCache : AuthenticationCodeInfoRepository
    {
        public RepositoyResult Put(AuthenticationCodeInfoDTO v, bool overwrite = true) => Add(v, overwrite);
        public RepositoyResult Change(AuthenticationCodeInfoDTO v) => Update(v);
        public RepositoyResult Drop(AuthenticationCodeInfoDTO v) => Remove(v);
    }

    private sealed class TokenCache : TokenInfoRepository
    {
        public RepositoyResult Put(TokenInfoDTO v, bool overwrite = true) => Add(v, overwrite);
        public RepositoyResult Change(TokenInfoDTO v) => Update(v);
        public RepositoyResult Drop(TokenInfoDTO v) => Remove(v);
    }

    private sealed class TokenMapCache : TokenMapInfoRepository
    {
        public RepositoyResult Put(TokenMapInfoDTO v, bool overwrite = true) => Add(v, overwrite);
        public RepositoyResult Change(TokenMapInfoDTO v) => Update(v);
        public RepositoyResult Drop(TokenMapInfoDTO v) => Remove(v);
    }

    /// <summary>One repository with an item, the same item changed, and the key both are kept under.</summary>
    public sealed record RepositoryCase(string Name, System.Action Run)
    {
        public override string ToString() => Name;
    }

    private static void AddFindUpdateRemove<T>(BaseRepository<string, T> repo, Func<T, BaseRepository<string, T>.RepositoyResult> put,
        Func<T, BaseRepository<string, T>.RepositoyResult> change, Func<T, BaseRepository<string, T>.RepositoyResult> drop,
        T item, T changed, string key) where T : class
    {
        const BaseRepository<string, T>.RepositoyResult ok = BaseRepository<string, T>.RepositoyResult.Success;

        Assert.Equal(ok, put(item));
        Assert.Equal(key, repo.GetKey(item));
        Assert.Same(item, repo.Get(key));

        Assert.Equal(ok, change(changed));
        Assert.Same(changed, repo.Get(key));
        Assert.Same(changed, Assert.Single(repo.GetList));

        Assert.Equal(ok, drop(item));
        Assert.Null(repo.Get(key));
        Assert.Empty(repo.GetList);
    }

    public static TheoryData<RepositoryCase> Repositories() => new()
    {
        new RepositoryCase("AuthenticationCodeInfo", () =>
        {
            var repo = new AuthCodeCache();
            AddFindUpdateRemove(repo, v => repo.Put(v), repo.Change, repo.Drop,
                new AuthenticationCodeInfoDTO { AuthenticationCode = "A100", AuthenticationCodeName = "site A", CodeUseYN = true },
                new AuthenticationCodeInfoDTO { AuthenticationCode = "A100", AuthenticationCodeName = "site A", CodeUseYN = false },
                "A100");
        }),
        new RepositoryCase("TokenInfo", () =>
        {
            var repo = new TokenCache();
            AddFindUpdateRemove(repo, v => repo.Put(v), repo.Change, repo.Drop,
                new TokenInfoDTO { ServerCode = ServerCode.인천, ProductCode = ProductCode.스마트_유지관리_시스템, WTutTitle = "before", ActiveDay = 30 },
                new TokenInfoDTO { ServerCode = ServerCode.인천, ProductCode = ProductCode.스마트_유지관리_시스템, WTutTitle = "after", ActiveDay = 5 },
                "10_2");
        }),
        new RepositoryCase("TokenMapInfo", () =>
        {
            var repo = new TokenMapCache();
            AddFindUpdateRemove(repo, v => repo.Put(v), repo.Change, repo.Drop,
                new TokenMapInfoDTO { AuthenticationCode = "A1", ServerCode = ServerCode.인천, Note = "before" },
                new TokenMapInfoDTO { AuthenticationCode = "A1", ServerCode = ServerCode.인천, Note = "after" },
                "A1_10");
        }),
    };

    [Theory]
    [MemberData(nameof(Repositories))]
    public void RepositoryAddsFindsUpdatesAndRemovesAnItem(RepositoryCase repositoryCase) => repositoryCase.Run();

    /// <summary>
    /// A token is kept per server and product: another product of the same server is a second item,
    /// an add without overwrite keeps the first one, and removing what is not held fails.
    /// </summary>
    [Fact]
    public void TokensAreKeptPerServerAndProduct()
    {
        var repo = new TokenCache();
        var first = new TokenInfoDTO { ServerCode = ServerCode.인천, ProductCode = ProductCode.스마트_미터링_시스템, WTutTitle = "first" };
        var otherProduct = new TokenInfoDTO { ServerCode = ServerCode.인천, ProductCode = ProductCode.스마트_유지관리_시스템, WTutTitle = "other product" };
        var sameKey = new TokenInfoDTO { ServerCode = ServerCode.인천, ProductCode = ProductCode.스마트_미터링_시스템, WTutTitle = "same key" };

        Assert.Equal(TokenCache.RepositoyResult.Success, repo.Put(first));
        Assert.Equal(TokenCache.RepositoyResult.Success, repo.Put(otherProduct));
        Assert.Equal(TokenCache.RepositoyResult.Fail, repo.Put(sameKey, overwrite: false));

        Assert.Same(first, repo.Get(repo.GetKey(sameKey)));
        Assert.Same(otherProduct, repo.Get(repo.GetKey(otherProduct)));
        Assert.Equal(2, repo.GetList.Count);

        Assert.Equal(TokenCache.RepositoyResult.Success, repo.Drop(first));
        Assert.Equal(TokenCache.RepositoyResult.Fail, repo.Drop(sameKey));
        Assert.Equal(TokenCache.RepositoyResult.Success, repo.RemoveAll());
        Assert.Empty(repo.GetList);
    }

    #endregion

    #region portal client

    /// <summary>
    /// A request the program sends to the portal: its action and the DTO that goes as JSON content.
    /// </summary>
    public sealed record PortalRequest(DtoActionType Action, object Dto)
    {
        public override string ToString() => Action.ToString();
    }

    public static TheoryData<PortalRequest> PortalRequests() => new()
    {
        new PortalRequest(DtoActionType.COMMON_SERVER_LOGIN,
            new GetTokenRequestDTO { AuthenticationCode = "015123", AuthenticationHardCode = "HW-9", ProductCode = ProductCode.스마트_미터링_시스템, IsGetImage = true }),
    };

    /// <summary>
    /// What the gRPC-Web client puts on the wire, read back the way a server reads it: the method
    /// path, the gzip flag of the frame, the DataMessage inside.
    /// </summary>
    private sealed record ReceivedCall(string Path, string ContentType, string GrpcEncoding, bool Compressed, DataMessage Message);

    private static async Task<ReceivedCall> ReceiveOneCall(HttpListener listener, DataMessage reply)
    {
        var context = await listener.GetContextAsync();
        using var body = new MemoryStream();
        await context.Request.InputStream.CopyToAsync(body);
        var bytes = body.ToArray();

        // gRPC frame: 1 flag byte (1 = compressed), 4 bytes big-endian length, the message.
        var compressed = bytes[0] == 1;
        var length = (bytes[1] << 24) | (bytes[2] << 16) | (bytes[3] << 8) | bytes[4];
        var payload = bytes.AsSpan(5, length).ToArray();
        if (compressed)
        {
            using var gzip = new GZipStream(new MemoryStream(payload), CompressionMode.Decompress);
            using var plain = new MemoryStream();
            gzip.CopyTo(plain);
            payload = plain.ToArray();
        }
        var received = new ReceivedCall(context.Request.Url!.AbsolutePath, context.Request.ContentType,
            context.Request.Headers["grpc-encoding"], compressed, DataMessage.Parser.ParseFrom(payload));

        // gRPC-Web reply: the message frame, then the trailers frame (flag 0x80).
        var replyBytes = reply.ToByteArray();
        var trailers = Encoding.ASCII.GetBytes("grpc-status:0\r\n");
        using var output = new MemoryStream();
        output.WriteByte(0);
        output.Write([(byte)(replyBytes.Length >> 24), (byte)(replyBytes.Length >> 16), (byte)(replyBytes.Length >> 8), (byte)replyBytes.Length]);
        output.Write(replyBytes);
        output.WriteByte(0x80);
        output.Write([0, 0, 0, (byte)trailers.Length]);
        output.Write(trailers);
        context.Response.ContentType = "application/grpc-web+proto";
        var outBytes = output.ToArray();
        context.Response.ContentLength64 = outBytes.Length;
        await context.Response.OutputStream.WriteAsync(outBytes);
        context.Response.Close();
        return received;
    }

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// The portal flow of the program over gRPC-Web: CreateInstanceAsHttp1, Connect, sender keys in
    /// HeaderDto, GetMainServerClient, CallData. The server side gets the call gzip-compressed on
    /// MainService/CallData and reads back the message as sent (action, keys, token, the request DTO's
    /// JSON content); the client gets the server's reply.
    /// </summary>
    [Theory]
    [MemberData(nameof(PortalRequests))]
    public async Task PortalCallCarriesActionKeysTokenAndJsonDtoToTheServer(PortalRequest request)
    {
        var port = FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var url = $"http://127.0.0.1:{port}";

        var manager = CommunicationClientManager.CreateInstanceAsHttp1();
        Assert.True(await manager.Connect(url));
        Assert.Equal(url, manager.MainServerUrl);
        manager.HeaderDto.SendUserKey = "node-info-01";
        manager.HeaderDto.SendCommKey = "DvSm";

        var json = Util.JsonSerializeToBytes(request.Dto);
        var message = new DataMessage
        {
            SndNodeKey = "node-key", SndUserKey = manager.HeaderDto.SendUserKey, SndCommKey = manager.HeaderDto.SendCommKey,
            LoginToken = "token-1", UserId = "user01",
            Action = (EldaVio.Action)request.Action, DataType = DataType.Json,
            DataContent = ByteString.CopyFrom(json),
        };
        var reply = new DataMessage { Action = (EldaVio.Action)request.Action, ResultCode = EldaVio.ResultCode.Success, ResultErrorMessage = "ok" };

        var serverSide = ReceiveOneCall(listener, reply);
        var response = await manager.GetMainServerClient().CallDataAsync(message).ResponseAsync.WaitAsync(TimeSpan.FromSeconds(20));
        var received = await serverSide;

        Assert.Equal("/service.MainService/CallData", received.Path);
        Assert.StartsWith("application/grpc-web", received.ContentType);
        Assert.Equal("gzip", received.GrpcEncoding);
        Assert.True(received.Compressed);

        var got = received.Message;
        Assert.Equal(message, got);

        Assert.Equal(reply, response);
        Assert.True(await manager.Disconnect());
    }

    /// <summary>
    /// A server that does not answer the 2 s reachability probe: Connect reports false and no client
    /// is handed out.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public async Task ConnectToAnUnreachableServerFails(bool http1)
    {
        var manager = http1 ? CommunicationClientManager.CreateInstanceAsHttp1() : CommunicationClientManager.CreateInstance();
        var url = $"http://127.0.0.1:{FreePort()}";

        Assert.False(await manager.Connect(url));
        var ex = Assert.Throws<Exception>(() => manager.GetMainServerClient());
        Assert.Equal("Channel connect fail", ex.Message);
    }

    #endregion
}
