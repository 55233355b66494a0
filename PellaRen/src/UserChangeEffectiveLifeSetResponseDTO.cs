/*
 * Set response over int keys that adds nothing to the base.
 */
namespace PellaRen
{
    public class UserChangeEffectiveLifeSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public UserChangeEffectiveLifeSetResponseDTO()
        {
        }
    }
}
