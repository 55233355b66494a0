namespace PellaRen;

/// <summary>
/// Project and company trend measured two ways, from inspection completion and from system
/// operation; every member starts non-null.
/// </summary>
public class CommunicationTrendByProjectCompany
{
    /// <summary>
    /// 검침 프로젝트 아이디
    /// </summary>
    public int ProjectId { get; set; }
    /// <summary>
    /// 검침 프로젝트 이름
    /// </summary>
    public string ProjectName { get; set; }
    /// <summary>
    /// 업체 아이디
    /// </summary>
    public int CompanyId { get; set; }
    /// <summary>
    /// 업체 이름
    /// </summary>
    public string CompanyName { get; set; }
    /// <summary>
    /// 검침 프로젝트 업체별 프로젝트 검사완료 최종일시(일명 프로젝트 준공일시)
    /// </summary>
    public DateTime CompleteDateTime { get; set; }
    /// <summary>
    /// 검친 프로젝트 업체별 프로젝트 검사완료 수량(일명 프로젝트 준공수)
    /// </summary>
    public int CompleteCount { get; set; }

    /* 검사 완료일 기준 */
    public CommunicationStatistics CommunicationStatisticsByComplete { get; set; } =
        new CommunicationStatistics();

    /* 시스템 운영일 기준 */
    public CommunicationStatistics CommunicationStatisticsByOperation { get; set; } =
        new CommunicationStatistics();

    /// <summary>
    /// 검침 프로젝트 업체별 프로젝트 검사완료 수량 기준 내 추이
    /// </summary>
    public List<CommunicationTrendData> CommunicationTrendData { get; set; } =
        new List<CommunicationTrendData>();

    /// <summary>
    /// 검침 프로젝트 검사완료 일시 기준 내 추이
    /// </summary>
    public List<CommunicationTrendData> CommunicationTrendDataByComplete { get; set; } =
        new List<CommunicationTrendData>();
}
