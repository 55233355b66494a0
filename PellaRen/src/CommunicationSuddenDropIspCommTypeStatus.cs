namespace PellaRen;

/// <summary>
/// Wrapper for the per-carrier sudden-drop list; the list defaults to empty.
/// </summary>
public class CommunicationSuddenDropIspCommTypeStatus
{
    /// <summary>
    /// 통신사별 갑작스러운 통신 이벤트 상태
    /// </summary>
    public IEnumerable<CommunicationSuddenDropIspCommType> CommunicationSuddenDropIspCommType { get; set; } = Enumerable.Empty<CommunicationSuddenDropIspCommType>();
}
