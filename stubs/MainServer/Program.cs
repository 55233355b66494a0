// Stand-in for the product's portal server and main server (not to be had): serves EldaVio's MainService (CallData, StreamData) over gRPC and gRPC-Web on the --urls given,
// a plain sign-in service (any id and password, one user and one office, nothing stored) with empty replies to every other action,
// and the program's update server: the files of appUpdate/ at /appUpdate.
using EldaVio;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.FileProviders;
using PellaRen;

namespace MainServer;

public class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// The server on the addresses of its command line (--urls). Kestrel's endpoints speak HTTP/1.1 and HTTP/2:
    /// gRPC-Web (HTTP/1.1) is served on http and https, gRPC (HTTP/2) only on https, because Kestrel speaks
    /// HTTP/1.1 alone on a cleartext endpoint that takes both. An https address takes Kestrel's certificate
    /// (the ASP.NET Core development certificate, or --Kestrel:Certificates:Default:Path=... and :Password=...).
    /// gzip-compressed requests are accepted (gRPC's default). The update check (AutoUpdater.NET) reads
    /// /appUpdate/{program}/UpdateInfo.xml, served from the appUpdate folder beside the server.
    /// </summary>
    public static WebApplication Build(params string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddGrpc();

        var app = builder.Build();
        app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(AppContext.BaseDirectory, "appUpdate")), RequestPath = "/appUpdate" });
        app.UseGrpcWeb(new GrpcWebOptions { DefaultEnabled = true });
        app.MapGrpcService<MainServiceStandIn>();
        return app;
    }
}

/// <summary>
/// Answers every DataMessage with a reply to the same action: addressed back to its sender (the request's
/// sender keys become the reply's receiver keys and the other way round), ResultCode Success, the server's
/// version (the stand-in's own), which the clients read from every reply, and the content of Content.
/// </summary>
public class MainServiceStandIn(ILogger<MainServiceStandIn> logger) : MainService.MainServiceBase
{
    public override Task<DataMessage> CallData(DataMessage request, ServerCallContext context) => Task.FromResult(Reply(request, nameof(CallData)));

    public override async Task StreamData(IAsyncStreamReader<DataMessage> requestStream, IServerStreamWriter<DataMessage> responseStream, ServerCallContext context)
    {
        await foreach (var request in requestStream.ReadAllAsync(context.CancellationToken))
        {
            await responseStream.WriteAsync(Reply(request, nameof(StreamData)));
        }
    }

    private DataMessage Reply(DataMessage request, string call)
    {
        logger.LogInformation("{Call}: {Action} from {SndUserKey}/{SndNodeKey}", call, request.Action, request.SndUserKey, request.SndNodeKey);
        var reply = new DataMessage
        {
            RcvNodeKey = request.SndNodeKey, RcvUserKey = request.SndUserKey, RcvCommKey = request.SndCommKey,
            SndNodeKey = request.RcvNodeKey, SndUserKey = request.RcvUserKey, SndCommKey = request.RcvCommKey,
            VersionInfo = typeof(MainServiceStandIn).Assembly.GetName().Version.ToString(),
            Action = request.Action,
            ResultCode = ResultCode.Success,
        };
        var content = Content(request);
        if (content != null)
        {
            reply.DataType = DataType.Json;
            reply.DataContent = ByteString.CopyFrom(content);
        }
        return reply;
    }

    /// <summary>The id of the stand-in's one office, which its user belongs to.</summary>
    private const int OfficeId = 1;

    /// <summary>
    /// The reply's content as the program reads it (CommunicationManager.SendMessage, ToResponseDataObject): the
    /// response DTO of the action as UTF-8 JSON in DataContent, written as the program writes its requests
    /// (LanvoRix.Util: System.Text.Json, PascalCase names, enums as numbers). The user login signs in any id and
    /// password; the office list holds the one office; every other action gets an empty object of its reply type
    /// ({}), which the program reads as a reply with empty lists. The portal's authentication-code request
    /// (COMMON_SERVER_LOGIN) gets no content: it names no site, so the code stays refused.
    /// </summary>
    private static byte[] Content(DataMessage request) => (LanvoRix.DtoActionType)request.Action switch
    {
        LanvoRix.DtoActionType.COMMON_SERVER_LOGIN => null,
        LanvoRix.DtoActionType.COMMON_USER_LOGIN => LanvoRix.Util.JsonSerializeToBytes(SignIn(Read<LoginRequestDTO>(request)?.LoginId)),
        LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_DIVISION_LIST => LanvoRix.Util.JsonSerializeToBytes(Offices(Read<DivisionRequestDTO>(request)?.WTutCode)),
        _ => "{}"u8.ToArray(),
    };

    private static T Read<T>(DataMessage request) => LanvoRix.Util.JsonDeSerialize<T>(request.DataContent.ToStringUtf8());

    /// <summary>
    /// The user of loginId, in the stand-in's office, with the developer's super-administrator authority, for which
    /// the function menu lists every screen; the menus allowed are every MenuType. A new token at each login.
    /// </summary>
    private static LoginResponseDTO SignIn(string loginId) => new()
    {
        UserInfo = new UserInfo
        {
            UserId = loginId, UserName = loginId, UserSeqId = 1, UserSeqKey = "USER-1", AuthorityId = 1, DivisionId = OfficeId, IsUse = true,
            AuthorityInfo = new AuthorityInfo
            {
                AuthorityId = 1, AuthorityKey = "AUTHORITY-1", AuthorityName = "슈퍼관리자",
                AuthorityTarget = LanvoRix.AuthorityTarget.개발사, AuthorityType = LanvoRix.AuthorityType.슈퍼관리자, IsPcUser = true, IsUse = true,
            },
        },
        AllMenuList = Enum.GetValues<LanvoRix.MenuType>().Cast<LanvoRix.MenuType?>(),
        LoginToken = Guid.NewGuid().ToString("N"),
    };

    /// <summary>The office list: the one office, of the customer code asked for.</summary>
    private static DivisionResponseDTO Offices(string customerCode)
    {
        var offices = new DivisionResponseDTO();
        offices.SetDataList([new DivisionInfo { DivisionId = OfficeId, DivisionKey = "DIVISION-1", DivisionName = "사업소", WTutCode = customerCode, IsUse = true }]);
        return offices;
    }
}
