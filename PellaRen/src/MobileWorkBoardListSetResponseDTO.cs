/*
 * Set response for WorkBoard items; declares no members beyond its base.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileWorkBoardListSetResponseDTO : SetResponseBaseDTO<WorkBoard>
    {
    }
}
