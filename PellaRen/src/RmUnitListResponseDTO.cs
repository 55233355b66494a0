/*
 * Response carrying RmUnitInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class RmUnitListResponseDTO : GetResponseBaseDTO<RmUnitInfo>
    {
    }
}
