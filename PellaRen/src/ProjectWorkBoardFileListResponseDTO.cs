/*
 * A GetResponseBaseDTO typed on ProjectWorkBoardFile, adding no members.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardFileListResponseDTO : GetResponseBaseDTO<ProjectWorkBoardFile>
    {

    }
}
