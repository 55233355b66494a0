namespace PellaRen;

/// <summary>
/// 설치 시 확인되는 이슈
/// </summary>
public class InstalledRmUnitIssue
{
    /// <summary>
    /// When true, InstalledSuyonggaInfo is expected to describe the customer already linked to the
    /// unit.
    /// </summary>
    public bool HasIssue { get; set; }

    public InstalledSuyonggaInfo? InstalledSuyonggaInfo { get; set; }
}
