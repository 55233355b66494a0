/*
 * Hourly report request for one SuyPkMain over a From to To range.
 */
using System;

namespace PellaRen
{
    public class MobileGumchimHourlyReportDataRequestDTO
    {
        public string SuyPkMain { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }
    }
}
