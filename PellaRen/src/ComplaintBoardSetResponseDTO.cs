/*
 * Save reply typed to ComplaintBoard through the shared set-response base.
 */
using EldaVio;

namespace PellaRen;

public class ComplaintBoardSetResponseDTO : SetResponseBaseDTO<ComplaintBoard>
{
}
