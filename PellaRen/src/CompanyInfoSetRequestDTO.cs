/*
 * Single-item set request carrying one CompanyInfo, with nothing added.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInfoSetRequestDTO : SetRequestSingleBaseDto<CompanyInfo>
    {
        public CompanyInfoSetRequestDTO()
        {
        }
    }
}
