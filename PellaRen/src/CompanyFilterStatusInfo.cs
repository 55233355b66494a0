namespace PellaRen;

/// <summary>
/// 업체별 상태 검색조건 정보
/// </summary>
public class CompanyFilterStatusInfo
{
    /// <summary>
    /// 업체 정보
    /// </summary>
    public CompanyInfo? CompanyInfo { get; set; }

    /// <summary>
    /// 상태 그룹 목록
    /// </summary>
    public IEnumerable<FilterStatusInfo> AsStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
