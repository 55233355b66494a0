/*
 * Plain data holder for an install-hold count, its rate and the allocated task count, keyed by an
 * IspCommType string.
 */
namespace PellaRen;

/// <summary>
/// 미설치 이슈 정보
/// </summary>
public class InstallHoldInfoList
{
    public string IspCommType { get; set; }

    public int InstallHoldCount { get; set; }

    public decimal InstallHoldRate { get; set; }

    public int AllocatedTaskCount { get; set; }
}
