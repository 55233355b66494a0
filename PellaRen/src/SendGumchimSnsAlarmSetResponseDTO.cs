using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 値SNS一斉通知設定レスポンスDTO
    /// </summary>
    public class SendGumchimSnsAlarmSetResponseDTO : SetResponseBaseDTO<string>
    {
    }
}
