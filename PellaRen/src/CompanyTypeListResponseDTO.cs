/*
 * List response whose items are CompanyType, adding no members to the base.
 */
namespace PellaRen
{
    public class CompanyTypeListResponseDTO : EldaVio.GetResponseBaseDTO<CompanyType>
    {
        public CompanyTypeListResponseDTO()
        {
        }
    }
}
