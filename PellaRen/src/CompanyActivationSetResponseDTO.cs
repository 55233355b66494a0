/*
 * Set response over int keys, with no members beyond the base.
 */
namespace PellaRen
{
    public class CompanyActivationSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public CompanyActivationSetResponseDTO()
        {
        }
    }
}
