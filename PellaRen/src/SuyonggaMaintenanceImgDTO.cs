/*
 * Looks up HisSuyonggaMaintenanceImg items by a search type and a key.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;
public class SuyonggaMaintenanceImgRequestDTO : GetRequestBaseDTO
{
    public SuyonggaMaintenanceImgSearchType SuyonggaMaintenanceImgSearchType { get; set; }
    public string? SuyonggaMaintenanceImgSearchKey { get; set; }
}

public class SuyonggaMaintenanceImgResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenanceImg?>
{
    /// <summary>
    /// Besides the images, the response carries one maintenance record and one thumbnail, and both
    /// are nullable.
    /// </summary>
    public HisSuyonggaMaintenance? HisSuyonggaMaintenance { get; set; }
    public HisSuyonggaMaintenanceThumb? HisSuyonggaMaintenanceThumb { get; set; }
}
