/*
 * List response whose items are CompanyInfo, adding no members to the base.
 */
namespace PellaRen
{
    public class CompanyInfoListResponseDTO : EldaVio.GetResponseBaseDTO<CompanyInfo>
    {
        public CompanyInfoListResponseDTO()
        {
        }
    }
}
