/*
 * Query for total gumchim data over a date range: target ids, a target filter type, two optional
 * filter groups, and an abnormal-use type with text.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class TotalGumchimRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// Starts as an empty sequence, so an unset id list reads as zero ids rather than null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public TargetFilterType TargetFilterType { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public AbnormalUsedType AbnormalUsedType { get; set; }
        public string AbnormalUsedTypeText { get; set; }
    }
}
