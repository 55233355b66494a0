/*
 * Response carrying HisProjectCompanyMap items, with the same shape as the list response.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectCompanyMapResponseDTO : GetResponseBaseDTO<HisProjectCompanyMap>
    {
    }
}
