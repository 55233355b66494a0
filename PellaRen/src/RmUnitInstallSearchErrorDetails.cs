namespace PellaRen;

/// <summary>
/// Groups the possible reasons a unit install search failed, one object per reason, each carrying
/// its own flag.
/// </summary>
public class RmUnitInstallSearchErrorDetails
{
    /// <summary>
    ///  A 사유 : 설치 미등록 의심
    /// </summary>
    public UnregisteredRmUnitIssue UnregisteredRmUnitIssue { get; set; }
    /// <summary>
    /// B 사유 : 기 사용중 공용
    /// </summary>
    public InstalledRmUnitIssue InstalledRmUnitIssue { get; set; }
    /// <summary>
    /// 기타 오류
    /// </summary>
    public OtherErrorIssue OtherErrorIssue { get; set; }
}
