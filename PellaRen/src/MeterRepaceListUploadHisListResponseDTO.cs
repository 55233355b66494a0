/*
 * Upload-history response whose items are MeterUnitChangeUploadInfoExtension records; adds no
 * members.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterRepaceListUploadHisListResponseDTO : GetResponseBaseDTO<MeterUnitChangeUploadInfoExtension>
    {
    }
}
