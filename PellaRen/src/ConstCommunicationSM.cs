/*
 * Holds fixed identity values for database and server calls.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using static EldaVio.NetUtil;

namespace PellaRen;

public static class ConstCommunicationSM
{
    //db 통신에 필수 요소인 유저 정보
    public const string DefaultDbUser = "system(default)";
    /// <summary>
    /// This is evaluated on every read, so each access gives the current local time as 14 digits,
    /// and two reads can differ.
    /// </summary>
    public static string DefaultDbDate => DateTime.Now.ToString("yyyyMMddHHmmss");

    //서버통신 갈때 사용할 Key 값
    static public readonly string ServerConnectionUser = "#ServerConnectionUser";
    /// <summary>
    /// NetUtil.CreateKey runs once at type initialization, and each node key then stays fixed.
    /// </summary>
    static public readonly string ServerConnectionNode = NetUtil.CreateKey();

    static public readonly string ServerOperationUser = "#ServerOperationUser";
    static public readonly string ServerOperationNode = NetUtil.CreateKey();
}
