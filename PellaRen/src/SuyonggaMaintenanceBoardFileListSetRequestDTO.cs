/*
 * Set request of HisSuyonggaMaintenanceImg items with no members beyond its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardFileListSetRequestDTO : SetRequestBaseDTO<HisSuyonggaMaintenanceImg>
{
}
