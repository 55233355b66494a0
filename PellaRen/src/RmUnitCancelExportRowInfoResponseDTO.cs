/*
 * List response whose items are RmUnitCancelRowList, adding no members to the base.
 */
namespace PellaRen
{
    public class RmUnitCancelExportRowInfoResponseDTO : EldaVio.GetResponseBaseDTO<RmUnitCancelRowList>
    {
        public RmUnitCancelExportRowInfoResponseDTO()
        {
        }
    }
}
