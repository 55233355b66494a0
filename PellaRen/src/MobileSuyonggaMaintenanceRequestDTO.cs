/*
 * Maintenance history request for one SuyPkMain over a From to To range.
 */
using System;
using EldaVio;


namespace PellaRen
{
    public class MobileSuyonggaMaintenanceRequestDTO : GetRequestBaseDTO
    {
        public string SuyPkMain { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }
    }
}
