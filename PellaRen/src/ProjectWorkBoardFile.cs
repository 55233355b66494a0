/*
 * Describes a work board attachment in WTIHIS_PROJECT_WORK_BOARD_FILE_TB, adding the board key to
 * AbsFile.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIHIS_PROJECT_WORK_BOARD_FILE_TB")]
public class ProjectWorkBoardFile : AbsFile
{
    [Column("WORK_BOARD_KEY")] public string WorkBoardKey { get; set; } // 업무 게시판 식별키
}
