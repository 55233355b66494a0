/*
 * Holds, for a day and hour, two day-difference counts, a data save date string, a main unit key
 * and two code strings.
 */
using LanvoRix;

namespace PellaRen;

public class HourlyFinalData
{
	[Column("BASE_DAY")] public string? BaseDay { get; set; }
	[Column("BASE_HOUR")] public string? BaseHour { get; set; }
	
	/// <summary>
	/// Both day differences are plain ints, so they read as zero when never set.
	/// </summary>
	[Column("RCV_DAY_DIFF")] public int RcvDayDiff { get; set; }
	
	[Column("METER_DAY_DIFF")] public int MeterDayDiff { get; set; }
	
	[Column("DATA_SAVE_DT")] public string? DataSaveDt { get; set; }
	[Column("SUY_PK_MAIN")] public string? SuyPkMain { get; set; }
	[Column("JOJUNG_CODE")] public string? JojungCode { get; set; }
	[Column("METER_KIND")] public string? MeterKind { get; set; }
}
