namespace PellaRen;

/// <summary>
/// A project together with its companies. CompanyInfoList starts empty, not null, so callers can
/// enumerate it without a null check.
/// </summary>
public class MobileProjectInfo
{
    /// <summary>
    /// 사업 ID
    /// </summary>
    public int ProjectId { get; set; }

    /// <summary>
    /// 사업명
    /// </summary>
    public string? ProjectName { get; set; }

    /// <summary>
    /// 업체 정보 리스트
    /// </summary>
    public IEnumerable<MobileCompanyInfo> CompanyInfoList { get; set; } = Enumerable.Empty<MobileCompanyInfo>();
}
