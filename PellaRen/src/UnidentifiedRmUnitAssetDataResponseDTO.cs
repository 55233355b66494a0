/*
 * List response whose items are UnidentifiedReceiveData, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class UnidentifiedRmUnitAssetDataResponseDTO : GetResponseBaseDTO<UnidentifiedReceiveData>
    {
        public UnidentifiedRmUnitAssetDataResponseDTO()
        {
        }
    }
}
