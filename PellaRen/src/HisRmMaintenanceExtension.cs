using LanvoRix;

namespace PellaRen;

/// <summary>
/// 확장 클래스
/// </summary>
[Table("WTIHIS_RM_MAINTENANCE_TB")]
public class HisRmMaintenanceExtension: HisRmMaintenance
{
    /// <summary>
    /// 원본 수용가 CheasungIndex, 프로젝트 ID, 제조사 ID 등 추가 정보
    /// </summary>
    public TargetInfo OriTargetInfo { get; set; }

    /// <summary>
    /// 대상 수용가 CheasungIndex, 프로젝트 ID, 제조사 ID 등 추가 정보
    /// </summary>
    public TargetInfo TgtTargetInfo { get; set; }
}
