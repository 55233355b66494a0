/*
 * Single-item set response for CompanyType, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyTypeSetResponseDTO : SetResponseSingleBaseDto<CompanyType>
    {
        public CompanyTypeSetResponseDTO()
        {
        }
    }
}
