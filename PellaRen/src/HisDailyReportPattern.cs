/*
 * Daily pattern row per room key, month and day, pairing a nullable usage value with a nullable
 * pattern value.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    [Table("WTV01DD_REPORT_PATTERN_YYYY")]
    public class HisDailyReportPattern : BaseHis
    {
        [Column("BASE_MONTH")]
        public string BaseMonth { get; set; } = null!;
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        [Column("SUY_PK_RM")]
        // 수용가구방고유번호
        public string SuyPkRm { get; set; } = null!;

        /// <summary>
        /// Inside this class the int property hides the System.DayOfWeek enum name, so code here
        /// must write System.DayOfWeek to reach the enum.
        /// </summary>
        [Column("DAY_OF_WEEK")]
        public int DayOfWeek { get; set; }

        [Column("USAGED_VALUE")]
        public double? UsagedValue { get; set; }
        [Column("PATTERN_VALUE")]
        public double? PatternValue { get; set; }
    }
}
