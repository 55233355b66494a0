/*
 * A SetResponseBaseDTO typed on ProjectWorkBoardInfo, adding no members.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardSetResponseDTO : SetResponseBaseDTO<ProjectWorkBoardInfo>
    {

    }
}
