/*
 * Adds a TargetIdList, which is empty by default, and a TargetFilterType to GetRequestBaseDTO.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class CommChargeListRequestDTO : GetRequestBaseDTO
{

    public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

    public TargetFilterType TargetFilterType { get; set; }
}
