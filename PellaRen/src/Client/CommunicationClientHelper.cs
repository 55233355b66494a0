/*
 * Builds the outgoing DataMessage a client sends, taking sender keys from the caller and the
 * communication key, version, node info and times from NetUtil.
 */
using EldaVio;

namespace PellaRen.Client;

public class CommunicationClientHelper
{
    public static DataMessage CreateDataMessage(EldaVio.Action action, NodeType nodeType, string sndUserKey, string sndNodeKey, string? userId = null,
        string? loginToken = null)
    {
        // A null userId or loginToken becomes an empty string, and every receiver key and
        // PhoneNumber starts empty, so these string fields are never null.
        return new DataMessage
        {
            SndUserKey = sndUserKey,
            SndNodeKey = sndNodeKey,
            SndCommKey = NetUtil.CreateKey(),
            RcvUserKey = "",
            RcvNodeKey = "",
            RcvCommKey = "",
            LoginToken = loginToken ?? "",
            UserId = userId ?? "",
            VersionInfo = NetUtil.GetApplicationVersionInfo(),
            NodeType = nodeType,
            PhoneNumber = "",
            NodeInfo = NetUtil.GetNodeInfo(),
            CreateMessageTime = NetUtil.GetMessageTime(),
            ModifyMessageTime = NetUtil.GetMessageTime(),
            Action = action,
        };
    }
}
