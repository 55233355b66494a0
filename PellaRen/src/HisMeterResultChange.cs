using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 계량기 실적 변경 이력
    /// </summary>
    [Table("WTIHIS_METER_RESULT_CHANGE_TB")]
    public class HisMeterResultChange: BaseDml
    {
        #region properties

        // 계량기 유지보수 고유 ID
        [Column("METER_MAINTENANCE_ID")]
        public int MeterMaintenanceId { get; set; }

        // 계량기 유지보수 키(유지보수 이력 관리 키)
        [Column("METER_MAINTENANCE_KEY")]
        public string MeterMaintenanceKey { get; set; }

        // 이력 타입(1: 전량 갱신2, 2: 고지서 옮기기(G), 3: 고지서 옮기기(M), 11: 수도도면 부착, 21: 장수기 업데이트)
        [Column("TASK_TYPE")]
        public MeterTaskType TaskType { get; set; }

        // 대상지 키(원본)
        [Column("ORI_SUY_PK_MAIN")]
        public string? OriSuyPkMain { get; set; }

        // 대상지 키(대상)
        [Column("TGT_SUY_PK_MAIN")]
        public string? TgtSuyPkMain { get; set; }

        // 계량기 매핑 키 (원본)
        [Column("ORI_METER_MAP_KEY")]
        public string OriMeterMapKey { get; set; }

        // 계량기 매핑 키(대상)
        [Column("TGT_METER_MAP_KEY")]
        public string TgtMeterMapKey { get; set; }

        // 원본 유지 보수 이력 키
        [Column("ORI_MAINTENANCE_KEY")]
        public string OriMaintenanceKey { get; set; }

        // 대상 유지 보수 이력 키
        [Column("TGT_MAINTENANCE_KEY")]
        public string TgtMaintenanceKey { get; set; }

        // 원본 세대주詞 납부 상태(true: 계량기 부과 사용, false: 계량기 부과 사용 안 함)
        [Column("ORI_TAX_APPLIED_YN")]
        public bool IsOriTaxApplied { get; set; } = false;
        // 대상 세대주詞 납부 상태(true: 계량기 부과 사용, false: 계량기 부과 사용 안 함)
        [Column("TGT_TAX_APPLIED_YN")]
        public bool IsTgtTaxApplied { get; set; } = false;
        #endregion properties

    }
}
