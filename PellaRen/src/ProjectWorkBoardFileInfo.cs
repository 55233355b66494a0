using System.Collections.Generic;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 업무 게시판 파일
/// </summary>
[Table("WTIHIS_PROJECT_WORK_BOARD_FILE_INFO_TB")]
public class ProjectWorkBoardFileInfo : AbsFileInfo
{
    /// <summary>
    /// Linked to its post through WorkBoardKey, the same key ProjectWorkBoardFile uses.
    /// </summary>
    [Column("WORK_BOARD_KEY")] public string WorkBoardKey { get; set; } // 업무 게시판 식별키

    /// <summary>
    /// Returns a new ProjectWorkBoardFileInfo with default values. The files argument is not read.
    /// </summary>
    public ProjectWorkBoardFileInfo From(List<ProjectWorkBoardFile> files)
    {
        return new ProjectWorkBoardFileInfo();
    }
}
