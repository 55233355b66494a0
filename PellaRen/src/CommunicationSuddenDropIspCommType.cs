using LanvoRix;

namespace PellaRen;

/// <summary>
/// Sudden-drop entry for one carrier; the carrier is nullable for rows where none is set.
/// </summary>
public class CommunicationSuddenDropIspCommType : CommunicationSuddenDrop
{
    /// <summary>
    /// 통신사
    /// </summary>
    public IspCommType? IspCommType { get; set; }
    /// <summary>
    /// 통신사별 수신성공율, 침수성공율, 통신성공율에 대한 기준일 대비 증감율
    /// </summary>
    public IEnumerable<CommunicationStatisticsData> CommunicationStatisticsData { get; set; } = Enumerable.Empty<CommunicationStatisticsData>();
}
