using EldaVio;
using Google.Protobuf;
using Action = EldaVio.Action;

namespace PellaRen;

public class ClientUtil
{
    /// <summary>
    /// Builds a request envelope with sender fields filled in and receiver fields empty. A null
    /// login yields empty user key, token and user id (protobuf string fields reject null).
    /// </summary>
    public static DataMessage CreateDataMessage(LoginResponseDTO loginResInfo, string nodeKey, Action action)
    {
        var loginRequest = new DataMessage
        {
            // 1) 송수신 정보
            SndUserKey = loginResInfo?.UserInfo?.UserId ?? "",
            SndNodeKey = nodeKey,
            SndCommKey = NetUtil.CreateKey(),
            RcvUserKey = "",
            RcvNodeKey = "",
            RcvCommKey = "",
            // 2) 사용자 정보
            LoginToken = loginResInfo?.LoginToken ?? "",
            UserId = loginResInfo?.UserInfo?.UserId ?? "",
            // 3) Node 정보
            VersionInfo = NetUtil.GetApplicationVersionInfo(),
            NodeType = NodeType.MobileClient,
            PhoneNumber = "",
            NodeInfo = NetUtil.GetNodeInfo(),
            // 4) 메시지 생성
            CreateMessageTime = NetUtil.GetMessageTime(),
            ModifyMessageTime = NetUtil.GetMessageTime(),
            // 5) 메시지 타입
            Action = action
        };
        return loginRequest;
    }

    public static byte[] SerializeRequest<T>(T request, DataType dataType)
    {
        return SerializeUtil<T>.SerializeBytes(request, dataType);
    }

    public static T DeserializeResponse<T>(DataMessage message)
    {
        // The DataType stored in the message picks the decoding, so it must match what the sender
        // used in SerializeRequest.
        return SerializeUtil<T>.DeserializeBytes(message.DataContent.ToByteArray(), message.DataType);
    }
}
