/*
 * Set response over int keys, with no members beyond the base.
 */
namespace PellaRen
{
    public class UserActivationSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public UserActivationSetResponseDTO()
        {
        }
    }
}
