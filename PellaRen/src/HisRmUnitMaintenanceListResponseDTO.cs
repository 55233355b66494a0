/*
 * Maintenance list reply for RmUnit history, typed to HisSuyonggaMaintenance items.
 */
using EldaVio;

namespace PellaRen;

public class HisRmUnitMaintenanceListResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenance>
{
}
