using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EldaVio;
using LanvoRix;
using Microsoft.AspNetCore.Builder;
using PellaRen.Client;

namespace Program.Tests;

/// <summary>
/// The portal client (MelvaNex) and the main-server client (PellaRen) against stubs/MainServer, the stand-in for
/// both servers, started here on 127.0.0.1. Both clients gzip their requests, so every answered call also shows
/// that the server takes gzip.
/// </summary>
public class MainServerTests
{
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// The stand-in on a free port, over TLS. The clients' plain gRPC channel asks for "HTTP/2 or lower", which over
    /// cleartext is always HTTP/1.1, so it reaches HTTP/2 only over TLS: the server gets a self-signed certificate
    /// for 127.0.0.1, trusted (CurrentUser Root store) while it runs, since the clients accept no certificate error.
    /// </summary>
    private sealed class StandIn : IAsyncDisposable
    {
        private WebApplication _app;
        private X509Certificate2 _trusted;
        private string _certDir;

        public string Url { get; private set; }

        public static async Task<StandIn> Start()
        {
            var standIn = new StandIn { Url = $"https://127.0.0.1:{FreePort()}" };
            var args = new List<string> { "--urls", standIn.Url };
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            standIn._certDir = Directory.CreateTempSubdirectory("mainserver-").FullName;
            var pfx = Path.Combine(standIn._certDir, "server.pfx");
            File.WriteAllBytes(pfx, certificate.Export(X509ContentType.Pfx, "test"));
            args.Add("--Kestrel:Certificates:Default:Path=" + pfx);
            args.Add("--Kestrel:Certificates:Default:Password=test");
            standIn._trusted = X509CertificateLoader.LoadCertificate(certificate.RawData);

            standIn._app = MainServer.Program.Build(args.ToArray());
            await standIn._app.StartAsync();
            using var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            root.Open(OpenFlags.ReadWrite);
            root.Add(standIn._trusted);
            return standIn;
        }

        public async ValueTask DisposeAsync()
        {
            if (_trusted != null)
            {
                using var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                root.Open(OpenFlags.ReadWrite);
                root.Remove(_trusted);
                _trusted.Dispose();
            }
            await _app.StopAsync();
            await _app.DisposeAsync();
            if (_certDir != null)
            {
                Directory.Delete(_certDir, true);
            }
        }
    }

    /// <summary>
    /// The portal flow of the program (CommunicationServiceSetup, then a call) over plain gRPC (CreateInstance; the
    /// gRPC-Web path is MelvaNexTests' PortalCallCarries…): Connect, sender keys in HeaderDto, GetMainServerClient,
    /// CallData; the client reads the reply off its channel and disconnects.
    /// </summary>
    [Fact]
    public async Task PortalClientGetsTheReplyToItsAction()
    {
        await using var server = await StandIn.Start();
        var manager = MelvaNex.Client.CommunicationClientManager.CreateInstance();
        Assert.True(await manager.Connect(server.Url));
        manager.HeaderDto.SendUserKey = NetUtil.GetNodeInfo();
        manager.HeaderDto.SendCommKey = "DvSm";

        var request = new DataMessage
        {
            SndNodeKey = NetUtil.CreateKey(), SndUserKey = manager.HeaderDto.SendUserKey, SndCommKey = manager.HeaderDto.SendCommKey,
            LoginToken = "token-1", UserId = "user01", Action = (EldaVio.Action)DtoActionType.COMMON_SERVER_LOGIN, DataType = DataType.Json,
        };
        Assert.NotNull(await manager.GetMainServerClient().CallDataAsync(request).ResponseAsync.WaitAsync(TimeSpan.FromSeconds(20)));
        Assert.True(await manager.Disconnect());
    }

    /// <summary>
    /// The main-server flow over plain gRPC: the same setup through PellaRen's manager, the message built by its
    /// CommunicationClientHelper; the client reads the reply off its channel and disconnects.
    /// </summary>
    [Fact]
    public async Task MainServerClientGetsTheReplyToItsAction()
    {
        await using var server = await StandIn.Start();
        var manager = CommunicationClientManager.CreateInstance();
        Assert.True(await manager.Connect(server.Url));
        manager.HeaderDto.SendUserKey = NetUtil.GetNodeInfo();
        manager.HeaderDto.SendCommKey = "DvSm";

        var request = CommunicationClientHelper.CreateDataMessage((EldaVio.Action)DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_REAL_TIME_GUMCHIM_DATA,
            EldaVio.NodeType.PcClient, manager.HeaderDto.SendUserKey, NetUtil.CreateKey(), "user01", "token-1");
        Assert.NotNull(await manager.GetMainServerClient().CallDataAsync(request).ResponseAsync.WaitAsync(TimeSpan.FromSeconds(20)));
        Assert.True(await manager.Disconnect());
    }
}
