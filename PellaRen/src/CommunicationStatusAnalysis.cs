using LanvoRix;

namespace PellaRen;

/// <summary>
/// Communication analysis for one target, with last receive and reading and the count of abnormal
/// results in a row.
/// </summary>
public class CommunicationStatusAnalysis : TargetInfo
{
    public CommunicationStatusType CommunicationStatusType { get; set; }
    /// <summary>
    /// Starts as NONE until the analysis assigns a status.
    /// </summary>
    public CommStatusType CommStatusType { get; set; } = CommStatusType.NONE;
    /// <summary>
    /// 마지막 수신일시 문자열.
    /// </summary>
    public string? LastReceiveDate { get; set; }
    /// <summary>
    /// Last reading date as a string, as stored.
    /// </summary>
    public string? LastMeterDate { get; set; }
    /// <summary>
    /// Null when no reading exists.
    /// </summary>
    public double? LastMeterValue { get; set; }
    /// <summary>
    /// Number of abnormal results in a row.
    /// </summary>
    public int AbnormalContinuousCount { get; set; }
    /// <summary>
    /// 복구요약 (한줄)
    /// </summary>
    public string? RecoveryNote { get; set; }
}
