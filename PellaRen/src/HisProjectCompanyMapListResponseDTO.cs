/*
 * Response carrying HisProjectCompanyMap items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectCompanyMapListResponseDTO : GetResponseBaseDTO<HisProjectCompanyMap>
    {
    }
}
