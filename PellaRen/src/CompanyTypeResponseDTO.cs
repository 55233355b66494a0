/*
 * Response carrying CompanyType items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class CompanyTypeResponseDTO : GetResponseBaseDTO<CompanyType>
    {

    }
}
