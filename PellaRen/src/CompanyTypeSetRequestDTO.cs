/*
 * Single-item set request carrying one CompanyType, with nothing added.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyTypeSetRequestDTO : SetRequestSingleBaseDto<CompanyType>
    {
        public CompanyTypeSetRequestDTO()
        {
        }
    }
}
