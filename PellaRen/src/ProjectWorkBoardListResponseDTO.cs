/*
 * A GetResponseBaseDTO typed on ProjectWorkBoardInfo, adding no members.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardListResponseDTO : GetResponseBaseDTO<ProjectWorkBoardInfo>
    {

    }
}
