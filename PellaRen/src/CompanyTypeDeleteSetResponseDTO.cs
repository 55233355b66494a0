/*
 * Set response over int keys that adds nothing to the base.
 */
namespace PellaRen
{
    public class CompanyTypeDeleteSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public CompanyTypeDeleteSetResponseDTO()
        {
        }
    }
}
