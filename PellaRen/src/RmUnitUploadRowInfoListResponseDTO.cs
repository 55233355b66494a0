/*
 * List response whose items are RmUnitUploadRowInfo, adding no members to the base.
 */
namespace PellaRen
{
    public class RmUnitUploadRowInfoListResponseDTO : EldaVio.GetResponseBaseDTO<RmUnitUploadRowInfo>
    {
        public RmUnitUploadRowInfoListResponseDTO()
        {
        }
    }
}
