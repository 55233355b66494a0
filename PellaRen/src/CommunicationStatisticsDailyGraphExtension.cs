namespace PellaRen;

/// <summary>
/// 단순 완료율 상승 / 하락 등 이벤트 발생 이미지 인덱스
/// </summary>
public class CommunicationStatisticsDailyGraphExtension : CommunicationStatisticsDailyGraph
{
    /// <summary>
    /// 전 수용가 대비 준공 수 (준공율)
    /// </summary>
    public int TotalCompleteCount { get; set; }
}
