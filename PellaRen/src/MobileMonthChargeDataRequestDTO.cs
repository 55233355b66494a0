/*
 * Monthly charge query for one SuyPkMain and a base date.
 */
using System;

using EldaVio;

namespace PellaRen
{
    public class MobileMonthChargeDataRequestDTO : GetRequestBaseDTO
    {
        public string SuyPkMain { get; set; }

        public DateTime BaseDateTime { get; set; }
    }
}
