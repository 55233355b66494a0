/*
 * Response carrying MeterManInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterManResponseDTO : GetResponseBaseDTO<MeterManInfo>
    {
    }
}
