/*
 * Request for company types that adds nothing beyond GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class CompanyTypeRequestDTO : GetRequestBaseDTO
    {

    }
}
