/*
 * Suyongga maintenance list reply whose items are HisSuyonggaMaintenance records.
 */
using EldaVio;

namespace PellaRen;

public class HisSuyonggaMaintenanceListResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenance>
{
}
