/*
 * Query for SuyonggaLink history: a date range, a local-government type with an upper code, a
 * search type with its value, and a code list.
 */
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen
{
    public class HisSuyonggaLinkListRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public SectionLocGovType SectionLocGovType { get; set; }
        public string UpLocGovCode { get; set; }
        public SuyonggaLinkSearchType SuyonggaLinkSearchType { get; set; }
        public string SuyonggaLinkSearchValue { get; set; }
        /// <summary>
        /// Starts as an empty sequence rather than null, so code enumerating a freshly built
        /// request needs no null check.
        /// </summary>
        public IEnumerable<string> LocGovCodeList { get; set; } = Enumerable.Empty<string>();
    }
}
