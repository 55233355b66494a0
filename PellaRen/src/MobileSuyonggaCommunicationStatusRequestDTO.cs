/*
 * Communication status request for one SuyPkMain over a From to To range.
 */
using System;

namespace PellaRen
{
    public class MobileSuyonggaCommunicationStatusRequestDTO
    {
        public string SuyPkMain { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }
    }
}
