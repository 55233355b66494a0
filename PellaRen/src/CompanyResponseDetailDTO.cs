/*
 * Holds one CompanyInfo directly, without inheriting GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyResponseDetailDTO
    {
        public CompanyInfo CompanyInfo { get; set; }
    }
}
