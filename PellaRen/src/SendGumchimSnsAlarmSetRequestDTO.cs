using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 値SNS一斉通知設定リクエストDTO
    /// </summary>
    public class SendGumchimSnsAlarmSetRequestDTO : SetRequestBaseDTO<string>
    {
    }
}
