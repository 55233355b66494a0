/*
 * Set response typed to CommonCodeInfo, adding no members of its own.
 */
namespace PellaRen
{
    public class CommonCodeInfoDeleteSetResponseDTO : EldaVio.SetResponseBaseDTO<CommonCodeInfo>
    {
        public CommonCodeInfoDeleteSetResponseDTO()
        {
        }
    }
}
