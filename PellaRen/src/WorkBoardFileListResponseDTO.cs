/*
 * List response of WorkBoardFile items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class WorkBoardFileListResponseDTO : GetResponseBaseDTO<WorkBoardFile>
{
}
