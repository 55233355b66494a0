/*
 * Upload history list reply whose items are RmUnitChangeUploadInfoExtension records.
 */
using EldaVio;

namespace PellaRen;

public class RepaceListUploadHisListResponseDTO : GetResponseBaseDTO<RmUnitChangeUploadInfoExtension>
{
}
