/*
 * Single-item set response for RmUnitUploadInfo, adding no members to the base.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class RmUnitContractInfoSetResponseDTO : SetResponseSingleBaseDto<RmUnitUploadInfo>
    {
        public RmUnitContractInfoSetResponseDTO()
        {
        }
    }
}
