namespace PellaRen;

/// <summary>
/// Wrapper for the per-company sudden-drop list; the list defaults to empty.
/// </summary>
public class CommunicationSuddenDropCompanyStatus
{
    /// <summary>
    /// 업체별 갑작스러운 통신 이벤트 상태
    /// </summary>
    public IEnumerable<CommunicationSuddenDropCompany> CommunicationSuddenDropCompany { get; set; } = Enumerable.Empty<CommunicationSuddenDropCompany>();
}
