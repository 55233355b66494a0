/*
 * List response whose items are UnidentifiedReceiveDetail, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class UnidentifiedRmUnitDetailListResponseDTO : GetResponseBaseDTO<UnidentifiedReceiveDetail>
    {
        public UnidentifiedRmUnitDetailListResponseDTO()
        {
        }
    }
}
