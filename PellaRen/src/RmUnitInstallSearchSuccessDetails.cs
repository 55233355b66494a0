using LanvoRix;

namespace PellaRen;

/// <summary>
/// Identity and communication settings of a unit returned by a successful install search.
/// </summary>
public class RmUnitInstallSearchSuccessDetails
{
    /// <summary>
    /// 원격검침유닛고유번호
    /// </summary>
    public string RmUnitKey { get; set; }
    /// <summary>
    /// 회사명
    /// </summary>
    public string CompanyName { get; set; }
    /// <summary>
    /// 표시방식
    /// </summary>
    public DisplayType DisplayType { get; set; }
    /// <summary>
    /// 통신사
    /// </summary>
    public IspCommType IspCommType { get; set; }
    /// <summary>
    /// 프로토콜
    /// </summary>
    public ProtocolType ProtocolType { get; set; }
    /// <summary>
    /// 단말기 IMEI
    /// </summary>
    public string ImeiUuid { get; set; }
}
