/*
 * A SetResponseBaseDTO typed on ProjectWorkBoardFile, adding no members.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardFileSetResponseDTO : SetResponseBaseDTO<ProjectWorkBoardFile>
    {

    }
}
