/*
 * Response carrying MeterUnitInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterUnitListResponseDTO : GetResponseBaseDTO<MeterUnitInfo>
    {
    }
}
