/*
 * Requests maintenance images for one SuyPkMain and returns them in two parallel groups, Rm and
 * Meter, each with a record, a thumbnail and an image list.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
public class SuyonggaSubSuyonggaMaintenanceImgRequestDTO : GetRequestBaseDTO
{
    public string? SuyPkMain { get; set; } = null;
    public ProjectSearchType ProjectSearchType { get; set; }
    /// <summary>
    /// Defaults to false.
    /// </summary>
    public bool IsIncludeRawImage { get; set; } = false; // 전체 데이터 반환 여부
}

/// <summary>
/// This response derives from no base type.
/// </summary>
public class SuyonggaSubSuyonggaMaintenanceImgResponseDTO
{
    public HisSuyonggaMaintenance? RmHisSuyonggaMaintenance { get; set; }
    public HisSuyonggaMaintenanceThumb? RmHisSuyonggaMaintenanceThumb { get; set; }
    /// <summary>
    /// Both image lists start as empty sequences, while the records and thumbnails stay null until
    /// set.
    /// </summary>
    public IEnumerable<HisSuyonggaMaintenanceImg?> RmHisSuyonggaMaintenanceImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    public HisSuyonggaMaintenance? MeterHisSuyonggaMaintenance { get; set; }
    public HisSuyonggaMaintenanceThumb? MeterHisSuyonggaMaintenanceThumb { get; set; }
    public IEnumerable<HisSuyonggaMaintenanceImg?> MeterHisSuyonggaMaintenanceImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
}
