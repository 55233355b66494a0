/*
 * Set response over int keys that adds no members to the EldaVio base.
 */
namespace PellaRen
{
    public class AuthorityActivationSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public AuthorityActivationSetResponseDTO()
        {
        }
    }
}
