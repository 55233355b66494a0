/*
 * List reply whose items are ComplaintBoardExtension records, adding nothing.
 */
using EldaVio;

namespace PellaRen;

public class ComplaintBoardListResponseDTO : GetResponseBaseDTO<ComplaintBoardExtension>
{
}
