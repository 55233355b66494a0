/*
 * Set response over HisSuyonggaMaintenanceImg items with no members beyond its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardFileListSetResponseDTO : SetResponseBaseDTO<HisSuyonggaMaintenanceImg>
{
}
