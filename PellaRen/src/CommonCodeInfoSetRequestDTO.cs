/*
 * Single-item set request carrying one CommonCodeInfo, with nothing added.
 */
using EldaVio;

namespace PellaRen
{
    public class CommonCodeInfoSetRequestDTO : SetRequestSingleBaseDto<CommonCodeInfo>
    {
        public CommonCodeInfoSetRequestDTO()
        {
        }
    }
}
