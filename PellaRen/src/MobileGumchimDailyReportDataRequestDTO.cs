/*
 * Daily report request for one SuyPkMain and a base date.
 */
using System;

namespace PellaRen
{
    public class MobileGumchimDailyReportDataRequestDTO
    {
        public string SuyPkMain { get; set; }
        public DateTime BaseDateTime { get; set; }
    }
}
