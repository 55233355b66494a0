using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Saves installation photos for one customer and map key.
/// </summary>
public class InstalledInfoImgSetRequestDTO
{
    /// <summary>
    /// Defaults to 전체 when the caller does not choose a search type.
    /// </summary>
    public ProjectSearchType ProjectSearchType { get; set; } = ProjectSearchType.전체;
    public string? SuyPkMain { get; set; }
    public string? MapKey { get; set; }
    /// <summary>
    /// Defaults to empty, so omitting it sends no images rather than null.
    /// </summary>
    public IEnumerable<HisSuyonggaMaintenanceImg> InstallImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
}
