/*
 * Get request that adds no members to the EldaVio get-request base.
 */
namespace PellaRen
{
    public class UnidentifiedRmUnitAssetDataRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public UnidentifiedRmUnitAssetDataRequestDTO()
        {
        }
    }
}
