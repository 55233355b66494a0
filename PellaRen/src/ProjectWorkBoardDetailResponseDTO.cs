/*
 * Adds a WorkBoardInfo to GetResponseBaseDTO<ProjectWorkBoardFile>.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardDetailResponseDTO : GetResponseBaseDTO<ProjectWorkBoardFile>
    {
        public ProjectWorkBoardInfo WorkBoardInfo { get; set; }
    }
}
