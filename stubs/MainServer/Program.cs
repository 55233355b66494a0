// Stand-in for the product's portal server and main server (not to be had): serves EldaVio's MainService (CallData, StreamData) over gRPC and gRPC-Web on the --urls given,
// and the program's update server: the files of appUpdate/ at /appUpdate.
using EldaVio;
using Grpc.Core;
using Microsoft.Extensions.FileProviders;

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
/// sender keys become the reply's receiver keys and the other way round), ResultCode Success, and the server's
/// version (the stand-in's own), which the clients read from every reply.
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
        return new DataMessage
        {
            RcvNodeKey = request.SndNodeKey, RcvUserKey = request.SndUserKey, RcvCommKey = request.SndCommKey,
            SndNodeKey = request.RcvNodeKey, SndUserKey = request.RcvUserKey, SndCommKey = request.RcvCommKey,
            VersionInfo = typeof(MainServiceStandIn).Assembly.GetName().Version.ToString(),
            Action = request.Action,
            ResultCode = ResultCode.Success,
        };
    }
}
