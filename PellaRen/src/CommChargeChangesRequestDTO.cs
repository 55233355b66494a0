/*
 * Adds a TargetYear date, a TargetIdList that is empty by default, and a TargetFilterType to
 * GetRequestBaseDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class CommChargeChangesRequestDTO : GetRequestBaseDTO
{
    public DateTime TargetYear { get; set; }
    
    public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    
    public TargetFilterType TargetFilterType { get; set; }

}
