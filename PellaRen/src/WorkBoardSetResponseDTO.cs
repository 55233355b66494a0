/*
 * Set response over WorkBoard items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen
{
    public class WorkBoardSetResponseDTO : SetResponseBaseDTO<WorkBoard>
    {
    }
}
