/*
 * List reply whose items are ComplaintBoardFile records, adding nothing.
 */
using EldaVio;

namespace PellaRen;

public class ComplaintBoardFileListResponseDTO : GetResponseBaseDTO<ComplaintBoardFile>
{
}
