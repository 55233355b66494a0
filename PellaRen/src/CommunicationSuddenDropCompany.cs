namespace PellaRen;

/// <summary>
/// Sudden-drop entry for one company, with its statistics; the list defaults to empty.
/// </summary>
public class CommunicationSuddenDropCompany : CommunicationSuddenDrop
{
    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName { get; set; }
    /// <summary>
    /// 업체별 수신성공율, 침수성공율, 통신성공율에 대한 기준일 대비 증감율
    /// </summary>
    public IEnumerable<CommunicationStatisticsData> CommunicationStatisticsData { get; set; } = Enumerable.Empty<CommunicationStatisticsData>();
}
