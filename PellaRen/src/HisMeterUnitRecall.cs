/*
 * Recall history row for a remote metering unit, on the BaseDml base instead of BaseHis. It is
 * keyed by a numeric id and a string key and holds the unit key, an optional maintenance key, an
 * enum recall flag and status, unconfirmed and confirmed times, a storage location and notes.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIHIS_METER_UNIT_RECALL_TB")]
    public class HisMeterUnitRecall : BaseDml
    {
        // 리콜이력 고유번호
        [Column("RECALL_ID")]
        public int RecallId { get; set; }

        // 리콜이력  고유시퀀스
        [Column("RECALL_KEY")]
        public string RecallKey { get; set; } = null!;

        // 원격검침장치 고유키
        [Column("METER_UNIT_KEY")]
        public string MeterUnitKey { get; set; } = null!;

        // 유지보수대상 고유번호
        [Column("METER_MAINTENANCE_KEY")]
        public string? MeterMaintenanceKey { get; set; }

        // 원격검침유닛 리콜 여부
        [Column("IS_METER_UNIT_RECALL")]
        public IsMeterUnitRecall IsMeterUnitRecall { get; set; }

        /// <summary>
        /// Enum-typed like IsMeterUnitRecall. The unconfirmed and confirmed times below are
        /// nullable strings, so a row can carry a status with neither time set.
        /// </summary>
        [Column("RECALL_STTUS")]
        public RecallStatus RecallStatus { get; set; }

        // 미확인 일시
        [Column("UNCONFIRMED_DATE")]
        public string? UnconfirmedDate { get; set; }

        // 수거 일시
        [Column("CONFIRMED_DATE")]
        public string? ConfirmedDate { get; set; }

        // 보관 위치
        [Column("RECALL_LOCATION")]
        public string? RecallLocation { get; set; }

        /// <summary>
        /// Nullable free text beside RecallLocation; either field can be absent independently of
        /// the other.
        /// </summary>
        [Column("RECALL_LOCATION_NOTE")]
        public string? RecallLocationNote { get; set; }

        // 비고
        [Column("NOTE")]
        public string? Note { get; set; }

  
   
    }
}
