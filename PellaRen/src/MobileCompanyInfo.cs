namespace PellaRen;

/// <summary>
/// 모바일 업체 정보 Class
/// </summary>
public class MobileCompanyInfo
{
    /// <summary>
    /// 사업-업체 ID
    /// </summary>
    public int ProjectCompanyMapId { get; set; }

    /// <summary>
    /// 업체 ID
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName { get; set; }
}
