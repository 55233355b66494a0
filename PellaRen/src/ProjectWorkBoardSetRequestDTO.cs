/*
 * Adds IsDeleteFiles, which is true unless set otherwise, to
 * SetRequestBaseDTO<ProjectWorkBoardInfo>.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardSetRequestDTO : SetRequestBaseDTO<ProjectWorkBoardInfo>
    {
        public bool IsDeleteFiles { get; set; } = true;
    }
}
