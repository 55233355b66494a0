/*
 * List response whose items are RmUnitUploadInfoExtension, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class RmUnitUploadInfoListResponseDTO : GetResponseBaseDTO<RmUnitUploadInfoExtension>
    {
        public RmUnitUploadInfoListResponseDTO()
        {
        }
    }
}
