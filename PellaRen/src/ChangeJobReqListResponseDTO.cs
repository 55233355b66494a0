/*
 * List response whose items are HisMeterMaintenanceExtension records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ChangeJobReqListResponseDTO : GetResponseBaseDTO<HisMeterMaintenanceExtension>
{
}
