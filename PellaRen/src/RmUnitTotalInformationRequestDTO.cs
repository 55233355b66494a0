/*
 * Get request that carries a TargetFilterType, a sequence of int target ids and a FilterStatusInfo
 * sequence named RmUnitStatusAlarm. Both sequences default to Enumerable.Empty, so an unset filter
 * is an empty sequence rather than null.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class RmUnitTotalInformationRequestDTO : GetRequestBaseDTO
    {
        public TargetFilterType TargetFilterType { get; set; }
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        public IEnumerable<FilterStatusInfo> RmUnitStatusAlarm { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public RmUnitTotalInformationRequestDTO()
        {
        }
    }
}
