/*
 * Set response typed to RmUnitCancelExportRowInfo, adding no members to the base.
 */
namespace PellaRen
{
    public class RmUnitCancelExportSetResponseDTO : EldaVio.SetResponseBaseDTO<RmUnitCancelExportRowInfo>
    {
        public RmUnitCancelExportSetResponseDTO()
        {
        }
    }
}
