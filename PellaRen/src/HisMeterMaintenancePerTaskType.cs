using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 타스크타입에 따른 유지 보수 이력 정보
    /// </summary>
    [Table("WTIHIS_METER_MAINTENANCE_TB")]
    public class HisMeterMaintenancePerTaskType
    {
        /// <summary>
        /// TASK_TYPE is read here as TaskType, while HisMeterMaintenance reads the same column as
        /// MeterTaskType. The numeric values of both enums must stay aligned.
        /// </summary>
        [Column("TASK_TYPE")]
        public TaskType TaskType { get; set; }

        // 유실 수량
        [Column("COUNT")]
        public int Cnt { get; set; }

        // 마지막 유실 일시
        [Column("MAX_DT")]
        public string MaxDt { get; set; }
    }
}
