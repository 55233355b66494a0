using LanvoRix;

namespace PellaRen;

/// <summary>
/// 작업 유형별 교체 집계
/// </summary>
[Table("WTIHIS_RM_MAINTENANCE_TB")]
public class HisRmMaintenancePerTaskType
{
    /// <summary>
    /// This aggregate row carries one count and the latest date for each TaskType. Its properties
    /// bind to the query aliases COUNT and MAX_DT.
    /// </summary>
    [Column("TASK_TYPE")]
    public TaskType TaskType { get; set; }

    /// <summary>
    /// 작업 유형별 교체 갯수
    /// </summary>
    [Column("COUNT")]
    public int Cnt { get; set; }

    /// <summary>
    /// 리스트 중 최근 날짜
    /// </summary>
    [Column("MAX_DT")]
    public string? MaxDt { get; set; }
}
