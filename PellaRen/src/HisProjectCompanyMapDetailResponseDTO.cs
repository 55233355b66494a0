/*
 * Holds a single HisProjectCompanyMap directly, outside the GetResponseBaseDTO hierarchy.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectCompanyMapDetailResponseDTO
    {
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
    }
}
