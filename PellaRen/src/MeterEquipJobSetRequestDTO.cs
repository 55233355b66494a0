/*
 * Single-item set request that names a maintenance key and carries a note plus separate valve and
 * box image lists.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class MeterEquipJobSetRequestDTO : SetRequestSingleBaseDto<string>
{
    public string MaintenanceKey { get; set; }
    public string MngNote { get; set; }
    /// <summary>
    /// Both image lists start empty, so leaving one unset sends no images instead of null.
    /// </summary>
    public IEnumerable<HisSuyonggaMaintenanceImg> ValveImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    public IEnumerable<HisSuyonggaMaintenanceImg> BoxImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
}
