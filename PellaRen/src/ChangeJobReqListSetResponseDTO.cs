/*
 * Set response over HisMeterMaintenance items that adds no members to its base.
 */
using EldaVio;

namespace PellaRen;

public class ChangeJobReqListSetResponseDTO : SetResponseBaseDTO<HisMeterMaintenance>
{
}
