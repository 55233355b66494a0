/*
 * Asks for the details of a single company by CompanyId.
 */
using EldaVio;

namespace PellaRen
{
    public  class CompanyRequestDetailDTO : GetRequestBaseDTO
    {
        public int    CompanyId       { get; set; }
    }
}
