/*
 * Adds a ProjectWorkBoardInfo to SetRequestBaseDTO<ProjectWorkBoardFile>.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardFileSetRequestDTO : SetRequestBaseDTO<ProjectWorkBoardFile>
    {
        public ProjectWorkBoardInfo ProjectWorkBoardInfo { get; set; }
    }
}
