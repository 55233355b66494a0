/*
 * Single-item set response for CommonCodeInfo, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class CommonCodeInfoSetResponseDTO : SetResponseSingleBaseDto<CommonCodeInfo>
    {
        public CommonCodeInfoSetResponseDTO()
        {
        }
    }
}
