using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Filter for service-board auto-approval settings by project and approval status.
/// </summary>
public class AsBoardAutoApprovalSettingRequestDTO : GetRequestBaseDTO
{

    /// <summary>
    /// 프로젝트 식별자
    /// </summary>
    public int ProjectId { get; set; }

    /// <summary>
    /// 프로젝트 검색 구분 
    /// </summary>
    public ProjectSearchType ProjectSearchType { get; set; }

    /// <summary>
    /// 자동처리 검색 구분 
    /// </summary>
    public ApprovalStatus ApprovalStatus { get; set; }
}
