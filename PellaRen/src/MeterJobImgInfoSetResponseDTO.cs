/*
 * Response for saving maintenance images, typed over HisSuyonggaMaintenanceImg.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterJobImgInfoSetResponseDTO : SetResponseBaseDTO<HisSuyonggaMaintenanceImg>
    {
    }
}
