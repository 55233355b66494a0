/*
 * Holds one day's metering row for a SuyPkMain/SuyPkRm pair. It carries base month, day and hour,
 * meter and usage readings and a comparison pattern value, each tied to a column. Unmapped members
 * hold the search mode, the weekday/weekend split, a parsed base time, abnormal types and hourly
 * detail.
 */
using LanvoRix;
using System.Collections.Generic;


namespace PellaRen
{
    public class DailyData
    {

        /// <summary>
        /// 수용가 별 검색 모드
        /// </summary>
        public DailyGumchimStatus DailyGumchimStatus { get; set; }

        /// <summary>
        /// 평일 주말 구분
        /// </summary>
        public GumchimDayOfWeek GumchimDayOfWeek { get; set; }


        /// <summary>
        /// Carries no column attribute, unlike the string date parts below, and stays null until a
        /// caller sets it.
        /// </summary>
        public DateTime? BaseDateTime { get; set; }

        [Column("BASE_MONTH")]

        public string? BaseMonth { get; set; }

        [Column("BASE_DAY")]

        public string? BaseDay { get; set; }

        [Column("METER_BASE_HOUR")]

        public string? BaseHour { get; set; }

        [Column("METER_VALUE")]

        public double? MeterValue { get; set; }

        [Column("USAGED_VALUE")]

        public double? UsedValue { get; set; }

        /// <summary>
        /// 비교 패턴 값
        /// </summary>
        [Column("PATTERN_VALUE")]
        public double? PatternValue { get; set; }

        [Column("SUY_PK_MAIN")]

        public string? SuyPkMain { get; set; }

        [Column("SUY_PK_RM")]

        public string? SuyPkRm { get; set; }

        /// <summary>
        /// This arrives as one string column. The AbnormalUsedTypeList beside it has no column
        /// attribute and starts empty, and nothing in this class converts between the two.
        /// </summary>
        [Column("AbnormalUsedTypes")]
        public string? AbnormalUsedTypes { get; set; }

        /// <summary>
        /// 비정상 사용 유형
        /// </summary>
        public List<AbnormalUsedType> AbnormalUsedTypeList { get; set; } = new List<AbnormalUsedType>();

        /// <summary>
        /// 시간별 데이터
        /// </summary>
        public IEnumerable<HourlyData> HourlyData { get; set; } = Enumerable.Empty<HourlyData>();
    }
}
