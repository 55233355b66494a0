/*
 * Single-item set response for CompanyInfo, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInfoSetResponseDTO : SetResponseSingleBaseDto<CompanyInfo>
    {
        public CompanyInfoSetResponseDTO()
        {
        }
    }
}
