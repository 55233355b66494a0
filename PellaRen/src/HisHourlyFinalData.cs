/*
 * Hourly final row per room key and mapping key. It pairs when a reading was received with when
 * the meter took it; each time is split into day, hour and an optional full timestamp, with a
 * day-difference number for each.
 */
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// The day and hour strings are not tied to RcvDt or MeterDt by any code here, so writers must
    /// keep the split and combined forms consistent.
    /// </summary>
    [Table("WTV01HH_FINAL_DATA_YYYYMM")]
    public class HisHourlyFinalData : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        // 기준시간(00~23)
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
         public string SuyPkRm { get; set; } = null!;

        // 맵핑을 구분하는 고유키
        [Column("COMM_KEY")]
        public string CommKey { get; set; } = null!;
    
        // 수신일자
        [Column("RCV_DAY")]
        public string RcvDay { get; set; } = null!;

        // 수신시간
        [Column("RCV_HOUR")]
        public string RcvHour { get; set; } = null!;

        // 수신일시
        [Column("RCV_DT")]
        public string? RcvDt { get; set; }

        // 반영일자(수신일자-설치일자)
        [Column("RCV_DAY_DIFF")]
        public int RcvDayDiff { get; set; }
// 지침일자
        [Column("METER_DAY")]
        public string MeterDay { get; set; } = null!;
        // 지침시간
        [Column("METER_HOUR")]
        public string MeterHour { get; set; } = null!;

        // 지침일시
        [Column("METER_DT")]
        public string? MeterDt { get; set; }

        // 지침 값
        [Column("METER_VALUE")]
        public double? MeterValue { get; set; }
        // 반영일자(수신일자-설치일자)
        [Column("METER_DAY_DIFF")]
        public int MeterDayDiff { get; set; }
 }
}
