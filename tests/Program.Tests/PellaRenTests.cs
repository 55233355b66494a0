using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using EldaVio;
using Google.Protobuf;
using PellaRen;
using PellaRen.Client;
using PellaRen.Common.Const;

namespace Program.Tests;

public class PellaRenTests
{
    private static LoginResponseDTO Login() => new()
    {
        UserInfo = new UserInfo { UserId = "user01", UserName = "Kim" },
        LoginToken = "token-1",
    };

    #region envelopes and the main-server client

    /// <summary>A DataMessage as one of the builders makes it, and the sender fields it must carry.</summary>
    public sealed record Envelope(string Name, Func<DataMessage> Build, string SndUserKey, string SndNodeKey, string UserId, string LoginToken, NodeType NodeType)
    {
        public override string ToString() => Name;
    }

    public static TheoryData<Envelope> Envelopes() => new()
    {
        new Envelope("ClientUtil, logged in", () => ClientUtil.CreateDataMessage(Login(), "node-key", EldaVio.Action.SmartMeteringSettingsGetTechSupportLogList),
            "user01", "node-key", "user01", "token-1", NodeType.MobileClient),
        new Envelope("ClientUtil, no login yet", () => ClientUtil.CreateDataMessage(null, "node-key", EldaVio.Action.SmartMeteringSettingsGetTechSupportLogList),
            "", "node-key", "", "", NodeType.MobileClient),
        new Envelope("CommunicationClientHelper", () => CommunicationClientHelper.CreateDataMessage(EldaVio.Action.SmartMeteringSettingsGetTechSupportLogList, NodeType.PcClient, "snd-user", "node-key", "user01", "token-1"),
            "snd-user", "node-key", "user01", "token-1", NodeType.PcClient),
    };

    /// <summary>
    /// Sender, user and node fields come from the login (or the keys given), the receiver fields are
    /// empty strings, each message gets its own SndCommKey, and the envelope survives the wire.
    /// </summary>
    [Theory]
    [MemberData(nameof(Envelopes))]
    public void EnvelopeCarriesSenderAndUserAndLeavesReceiverEmpty(Envelope envelope)
    {
        var message = envelope.Build();

        Assert.Equal(envelope.SndUserKey, message.SndUserKey);
        Assert.Equal(envelope.SndNodeKey, message.SndNodeKey);
        Assert.Equal(envelope.UserId, message.UserId);
        Assert.Equal(envelope.LoginToken, message.LoginToken);
        Assert.Equal(envelope.NodeType, message.NodeType);
        Assert.Equal(EldaVio.Action.SmartMeteringSettingsGetTechSupportLogList, message.Action);
        Assert.Equal(("", "", ""), (message.RcvUserKey, message.RcvNodeKey, message.RcvCommKey));
        Assert.Equal(Environment.MachineName, message.NodeInfo);
        Assert.Matches("^[0-9]{17}$", message.CreateMessageTime);
        Assert.NotEqual("", message.SndCommKey);
        Assert.NotEqual(message.SndCommKey, envelope.Build().SndCommKey);
        Assert.Equal(message, DataMessage.Parser.ParseFrom(message.ToByteArray()));
    }

    /// <summary>What reached the server: the method path, the gzip flag of the frame, the DataMessage inside.</summary>
    private sealed record ReceivedCall(string Path, string ContentType, bool Compressed, DataMessage Message);

    /// <summary>
    /// Serves one gRPC-Web call on the listener: reads the request frame and answers with the
    /// DataMessage reply gives for the request, then the trailers frame.
    /// </summary>
    private static async Task<ReceivedCall> ServeOneCall(HttpListener listener, Func<DataMessage, DataMessage> reply)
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
        var request = DataMessage.Parser.ParseFrom(payload);

        var replyBytes = reply(request).ToByteArray();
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
        return new ReceivedCall(context.Request.Url!.AbsolutePath, context.Request.ContentType, compressed, request);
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
    /// The main-server flow over gRPC-Web (the program's default): CreateInstanceAsHttp1, Connect,
    /// a DataMessage built from the login with a paged request as JSON content, CallData. The server
    /// gets it gzip-compressed on MainService/CallData and reads the request's page values; the
    /// client reads the typed paged response back out of the reply.
    /// </summary>
    [Fact]
    public async Task MainServerCallCarriesThePagedRequestAndTheTypedReplyComesBack()
    {
        var port = FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var url = $"http://127.0.0.1:{port}";

        var manager = CommunicationClientManager.CreateInstanceAsHttp1();
        Assert.True(await manager.Connect(url));
        Assert.Equal(url, manager.MainServerUrl);

        var request = new TechSupportLogListRequestDTO
        {
            PageIndex = 3, PageRowCount = 50, LogSelectType = LanvoRix.LogSelectType.LOG_MAIN, SearchFileName = "main",
            FromDateTime = new DateTime(2024, 3, 1), ToDateTime = new DateTime(2024, 3, 5),
        };
        var message = ClientUtil.CreateDataMessage(Login(), "node-key", EldaVio.Action.SmartMeteringSettingsGetTechSupportLogList);
        message.DataType = DataType.Json;
        message.DataContent = ByteString.CopyFrom(ClientUtil.SerializeRequest(request, DataType.Json));

        TechSupportLogListRequestDTO serverRead = null;
        var serverSide = ServeOneCall(listener, got =>
        {
            serverRead = ClientUtil.DeserializeResponse<TechSupportLogListRequestDTO>(got);
            var page = new PagedResult<LogFileInfo>
            {
                PagedList = [new LogFileInfo { FileName = "main-20240305.log", FileSize = 4096 }],
                FilteredResultCount = 101, TotalPageCount = 3, PageIndex = serverRead.PageIndex,
            };
            var response = new TechSupportLogListResponseDTO { TotalCount = 250 };
            response.SetPagingResult(page);
            return new DataMessage
            {
                RcvUserKey = got.SndUserKey, RcvNodeKey = got.SndNodeKey, RcvCommKey = got.SndCommKey,
                Action = got.Action, ResultCode = EldaVio.ResultCode.Success, DataType = DataType.Json,
                DataContent = ByteString.CopyFrom(ClientUtil.SerializeRequest(response, DataType.Json)),
            };
        });
        var reply = await manager.GetMainServerClient().CallDataAsync(message).ResponseAsync.WaitAsync(TimeSpan.FromSeconds(20));
        var received = await serverSide;

        Assert.Equal("/service.MainService/CallData", received.Path);
        Assert.StartsWith("application/grpc-web", received.ContentType);
        Assert.True(received.Compressed);
        Assert.Equal(message, received.Message);
        Assert.Equal((3, 50, "main", LanvoRix.LogSelectType.LOG_MAIN), (serverRead.PageIndex, serverRead.PageRowCount, serverRead.SearchFileName, serverRead.LogSelectType));
        Assert.Equal(request.ToDateTime, serverRead.ToDateTime);

        Assert.Equal(message.SndCommKey, reply.RcvCommKey);
        var typed = ClientUtil.DeserializeResponse<TechSupportLogListResponseDTO>(reply);
        Assert.Equal((250, 101, 3, 3), (typed.TotalCount, typed.FilteredResultCount, typed.TotalPageCount, typed.PageIndex));
        var file = Assert.Single(typed.DataList);
        Assert.Equal(("main-20240305.log", 4096L), (file.FileName, file.FileSize));
        Assert.True(await manager.Disconnect());
    }

    /// <summary>
    /// A main server that does not answer the 2 s reachability probe: Connect reports false and no
    /// client is handed out, for both channel kinds.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public async Task ConnectToAnUnreachableMainServerFails(bool http1)
    {
        var manager = http1 ? CommunicationClientManager.CreateInstanceAsHttp1() : CommunicationClientManager.CreateInstance();
        var url = $"http://127.0.0.1:{FreePort()}";

        Assert.False(await manager.Connect(url));
        var ex = Assert.Throws<Exception>(() => manager.GetMainServerClient());
        Assert.Equal("서버 접속에 실패하였습니다.", ex.Message);
    }

    #endregion

    #region paging DTOs through JSON

    /// <summary>
    /// The page values go out under the names the server reads (PageIndex, PageRowCount) and come
    /// back the same; a request that sets none asks for page 1 with every row.
    /// </summary>
    [Theory]
    [InlineData(null, null, 1, int.MaxValue)]
    [InlineData(2, 20, 2, 20)]
    public void PagedRequestCarriesItsPageValuesThroughJson(int? pageIndex, int? pageRowCount, int expectedIndex, int expectedRows)
    {
        var request = new TechSupportLogListRequestDTO { SearchFileName = "relay" };
        if (pageIndex is { } index) request.PageIndex = index;
        if (pageRowCount is { } rows) request.PageRowCount = rows;

        var bytes = ClientUtil.SerializeRequest(request, DataType.Json);

        using var json = JsonDocument.Parse(LanvoRix.Util.CompressUtil.Decompress(bytes));
        Assert.Equal(expectedIndex, json.RootElement.GetProperty("PageIndex").GetInt32());
        Assert.Equal(expectedRows, json.RootElement.GetProperty("PageRowCount").GetInt32());

        var read = ClientUtil.DeserializeResponse<TechSupportLogListRequestDTO>(new DataMessage { DataType = DataType.Json, DataContent = ByteString.CopyFrom(bytes) });
        Assert.Equal((expectedIndex, expectedRows, "relay"), (read.PageIndex, read.PageRowCount, read.SearchFileName));
    }

    #endregion

    #region rules the DTOs rest on

    public static TheoryData<LanvoRix.IspCommType> DeclaredIspCommTypes()
    {
        var data = new TheoryData<LanvoRix.IspCommType>();
        foreach (var value in Enum.GetValues<LanvoRix.IspCommType>().Where(v => v != LanvoRix.IspCommType.NONE))
            data.Add(value);
        return data;
    }

    /// <summary>
    /// A DTO's IspCommType splits into carrier (tens) and comm type (units) and reads back the same,
    /// for every declared pair.
    /// </summary>
    [Theory]
    [MemberData(nameof(DeclaredIspCommTypes))]
    public void IspCommTypeSplitsIntoCarrierAndCommTypeAndReadsBack(LanvoRix.IspCommType ispCommType)
    {
        var charge = new CommCharge { IspCommType = ispCommType };

        Assert.Equal((int)ispCommType / 10, (int)charge.IspType);
        Assert.Equal((int)ispCommType % 10, (int)charge.CommType);
        Assert.Equal(ispCommType, charge.IspCommType);
    }

    /// <summary>A carrier with a comm type it does not offer has no IspCommType.</summary>
    [Theory]
    [InlineData(LanvoRix.IspType.SKT, LanvoRix.CommType.UDP)]
    [InlineData(LanvoRix.IspType.Company_Direct, LanvoRix.CommType.LoRa)]
    [InlineData(LanvoRix.IspType.NONE, LanvoRix.CommType.LoRa)]
    public void UndeclaredCarrierAndCommTypePairIsNone(LanvoRix.IspType ispType, LanvoRix.CommType commType)
        => Assert.Equal(LanvoRix.IspCommType.NONE, new CommCharge { IspType = ispType, CommType = commType }.IspCommType);

    /// <summary>
    /// The remaining contract time is counted in started 30-day months: up to 3 months (and an
    /// expired date) is WithinThreeMonths, then 4-6, 7-9, and above.
    /// </summary>
    [Theory]
    [InlineData(-10, LanvoRix.PeriodCategory.WithinThreeMonths)]
    [InlineData(90, LanvoRix.PeriodCategory.WithinThreeMonths)]
    [InlineData(91, LanvoRix.PeriodCategory.FourToSixMonths)]
    [InlineData(180, LanvoRix.PeriodCategory.FourToSixMonths)]
    [InlineData(181, LanvoRix.PeriodCategory.SevenToNineMonths)]
    [InlineData(271, LanvoRix.PeriodCategory.TenToTwelveMonths)]
    public void ContractEndDateFallsInItsPeriod(int daysFromToday, LanvoRix.PeriodCategory expected)
        => Assert.Equal(expected, EnumCastUtil.EndDateToPeriod(DateTime.Today.AddDays(daysFromToday).ToString("yyyyMMdd")));

    /// <summary>A report row with data but no operated customers has receive and meter rates of 0.</summary>
    [Fact]
    public void ReportRatesWithoutOperatedCustomersAreZero()
    {
        var daily = new DailyIspCommTypeReport { DataCount = 5, RcvSuccessCount = 3 };
        var company = new DailyProjectCompanyReport { DataCount = 5, RcvSuccessCount = 3 };

        Assert.Equal((0d, 0d), (daily.RcvPer, daily.MeterPer));
        Assert.Equal((0d, 0d), (company.RcvPer, company.MeterPer));
    }

    /// <summary>
    /// A Dorbelor tax row becomes a customer record with its own legal-dong code (not the upper
    /// administrative code), so checking the row against that record finds no change.
    /// </summary>
    [Fact]
    public void DorbelorRowConvertedToACustomerRecordShowsNoChange()
    {
        var tax = new TaxSuyonggaInfoDorbelor { LocGovCode = "28110", BEmdCode = "2811010100", EmdCode = "2811051000" };

        var info = tax.ToSuyonggaInfo("main", "rm");

        Assert.Equal("2811010100", info.BEmdCode);
        Assert.Empty(tax.CheckChanges(ref info));
    }

    /// <summary>The record copies of the threshold settings have their own tables, not the customer settings' one.</summary>
    [Fact]
    public void RecordThresholdsMapToTheirOwnRecordTables()
    {
        Assert.Equal("WTIRECORD_ABNORMAL_THRES_SETTING_UPJONG_GU_TB", FenteTro.Util.DatabaseUtil.GetTableName<RecordAbnormalThresSettingUpJongGu>());
        Assert.Equal("WTIRECORD_ABNORMAL_THRES_SETTING_SUYONGGA_TB", FenteTro.Util.DatabaseUtil.GetTableName<RecordAbnormalThresSettingSuyongga>());
    }

    #endregion
}
