/*
 * Holds hourly totals for one project-company mapping: operations, successful receives and
 * successful gumchim.
 */
using LanvoRix;

namespace PellaRen;

public class HourlyProjectCompanyReport
{
	[Column("BASE_DAY")] public string? BaseDay { get; set; }
	[Column("BASE_HOUR")] public string? BaseHour { get; set; }
	[Column("PROJECT_COMPANY_MAP_ID")] public int ProjectCompanyMapId { get; set; }
	/// <summary>
	/// These three column names are in mixed case, unlike the rest. GumChimSuccessCount also
	/// differs in case from its property name.
	/// </summary>
	[Column("TotalOperationCount")] public int TotalOperationCount { get; set; }
	[Column("ReceiveSuccessCount")] public int ReceiveSuccessCount { get; set; }
	[Column("GumChimSuccessCount")] public int GumchimSuccessCount { get; set; }
}
