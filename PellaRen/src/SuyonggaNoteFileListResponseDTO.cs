/*
 * List response of SuyonggaNoteFile items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteFileListResponseDTO : GetResponseBaseDTO<SuyonggaNoteFile>
{
}
