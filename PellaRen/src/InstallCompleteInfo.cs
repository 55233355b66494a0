/*
 * Plain data holder for an install-complete count, its rate and the allocated task count, keyed by
 * an IspCommType string.
 */
namespace PellaRen;

/// <summary>
/// 작업완료 정보
/// </summary>
public class InstallCompleteInfo
{
    public string IspCommType { get; set; }

    public int InstallCompleteCount { get; set; }

    public decimal InstallCompleteRate { get; set; }

    public int AllocatedTaskCount { get; set; }
}
