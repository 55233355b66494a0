/*
 * Set response typed to RmUnitCancelExportFile, adding no members to the base.
 */
namespace PellaRen
{
    public class RmUnitCancelUploadInfoSetResponseDTO : EldaVio.SetResponseBaseDTO<RmUnitCancelExportFile>
    {
        public RmUnitCancelUploadInfoSetResponseDTO()
        {
        }
    }
}
