/*
 * Hourly pattern row per room key, day and hour, pairing a nullable usage value with a nullable
 * pattern value and an int weekday.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_PATTERN_YYYYMM")]
    public class HisHourlyReportPattern : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        // 기준시간(00~23)
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        [Column("SUY_PK_RM")]
        // 수용가구방고유번호
        public string SuyPkRm { get; set; } = null!;
        /// <summary>
        /// Inside this class the int property hides System.DayOfWeek, so code here must write the
        /// full enum name to reach the enum.
        /// </summary>
        [Column("DAY_OF_WEEK")]
        public int DayOfWeek { get; set; } 

        [Column("USAGED_VALUE")]
        public double? UsagedValue { get; set; }
        [Column("PATTERN_VALUE")]
        public double? PatternValue { get; set; }
    }
}
