/*
 * Hourly Gumchim report rows, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileGumchimHourlyReportDataResponseDTO
    {
        public IEnumerable<HourlyGumchimReportData> HourlyGumchimReportData { get; set; } = Enumerable.Empty<HourlyGumchimReportData>();
    }
}
