/*
 * Request for HisProjectCompanyMap data with no fields beyond GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class HisProjectCompanyMapRequestDTO : GetRequestBaseDTO
    {
    }
}
