/*
 * List response of HisSuyonggaMaintenanceImg items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardFileListResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenanceImg>
{
}
