using EldaVio;
using Google.Protobuf;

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

    /// <summary>The JSON text form is plain JSON, and it reads back through the text path.</summary>
    [Fact]
    public void JsonTextIsPlainAndReadsBack()
    {
        var page = new PagedResult<int> { PagedList = [1, 2, 3] };

        var text = SerializeUtil<PagedResult<int>>.Serialize(page, DataType.Json);

        Assert.StartsWith("{", text);
        Assert.Equal(page.PagedList, SerializeUtil<PagedResult<int>>.Deserialize(text, DataType.Json).PagedList);
        Assert.Equal(page.PagedList, MarshalingUtil.Deserialize<PagedResult<int>>(MarshalingUtil.Serialize(page, DataType.Json), DataType.Json).PagedList);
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
}
