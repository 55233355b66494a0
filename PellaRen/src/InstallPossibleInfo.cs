/*
 * Plain data holder for an install-possible count, its rate and the allocated task count, with no
 * IspCommType field.
 */
namespace PellaRen;

/// <summary>
/// 설치가능 정보
/// </summary>
public class InstallPossibleInfo
{
    public int InstallPossibleCount { get; set; }

    public decimal InstallPossibleRate { get; set; }

    public int AllocatedTaskCount { get; set; }
}
