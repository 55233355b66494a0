/*
 * Hourly communication-status row per room key. It records the status type and message, how many
 * times that status has repeated, and the last receive time and last meter reading.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_COMM_STTUS_DATA_YYYYMM")]
    public class HisHourlyCommStatusAlarm : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; } = null!;

        [Column("COMM_STTUS_TYPE")]
        public CommStatusType CommStatusType { get; set; }
        [Column("COMM_STTUS_MSG")]
        public string? CommStatusMsg { get; set; }
        /// <summary>
        /// A plain int, so a new row carries 0 until a count is set.
        /// </summary>
        [Column("CONTINUE_CNT")]
        // 상태 유지 건수
        public int ContinueCnt { get; set; }
        /// <summary>
        /// Kept as a string, not a DateTime, like every day, hour and time field in this class.
        /// </summary>
        [Column("LAST_RECEIVE_DT")]
        // 마지막 수신 일시
        public string? LastReceiveDate { get; set; }
        [Column("LAST_METER_DT")]
        // 마지막 미터 지침일시
        public string? LastMeterDate { get; set; }
        [Column("LAST_METER_VALUE")]
        // 마지막 미터 지침값
        public double? LastMeterValue { get; set; }
        [Column("START_DAY")]
        
        public string? StartDay { get; set; }
        /// <summary>
        /// Three nullable numeric slots that this class gives no fixed meaning.
        /// </summary>
        [Column("ITEM_VALUE1")]
        public double? ItemValue1 { get; set; }
        [Column("ITEM_VALUE2")]
        public double? ItemValue2 { get; set; }
        [Column("ITEM_VALUE3")]
        public double? ItemValue3 { get; set; }
    }
}
