using EldaVio;

namespace PellaRen;

/// <summary>
/// 異常状態SNS一斉送信情報のSNS通知をする設定要求DTO
/// </summary>
public class SendAsStatusSnsAlarmSetRequestDTO : SetRequestBaseDTO<int>
{
}
