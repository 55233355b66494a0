/*
 * Daily Gumchim report rows, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileGumchimDailyReportDataResponseDTO
    {
        public IEnumerable<DailyGumchimReportData> DailyGumchimReportData { get; set; } = Enumerable.Empty<DailyGumchimReportData>();
    }
}
