/*
 * List response whose items are CommonCodeInfo, with nothing added to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class CommonCodeInfoListResponseDTO : GetResponseBaseDTO<CommonCodeInfo>
    {
        public CommonCodeInfoListResponseDTO()
        {
        }
    }
}
