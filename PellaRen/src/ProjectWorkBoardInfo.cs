using LanvoRix;

namespace PellaRen;

/// <summary>
/// 프로젝트 작업 게시판 정보
/// </summary>
[Table("WTIHIS_PROJECT_WORK_BOARD_TB")]
public class ProjectWorkBoardInfo : BaseDml
{
    /// <summary>
    /// 작업 게시판 ID
    /// </summary>
    [Column("WORK_BOARD_ID")]
    public int WorkBoardId { get; set; }

    /// <summary>
    /// 작업 게시판 키
    /// </summary>
    [Column("WORK_BOARD_KEY")]
    public string WorkBoardKey { get; set; } = null!;

    /// <summary>
    /// 프로젝트 ID
    /// </summary>
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }

    /// <summary>
    /// 기준 년월
    /// </summary>
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; } = null!;

    /// <summary>
    /// 게시판 제목
    /// </summary>
    [Column("BOARD_TITLE")]
    public string BoardTitle { get; set; } = null!;

    /// <summary>
    /// 게시판 내용
    /// </summary>
    [Column("BOARD_CONTENT")]
    public string? BoardContent { get; set; }

    /// <summary>
    /// 작업 게시판 유형
    /// </summary>
    [Column("BOARD_TYPE")]
    public WorkBoardType WorkBoardType { get; set; }

    /// <summary>
    /// 파일 개수
    /// </summary>
    [Column("FILE_CNT")]
    public int FileCnt { get; set; }

    /// <summary>
    /// 프로젝트 명
    /// </summary>
    public string? ProjectName { get; set; }

    /// <summary>
    /// Holds the attached file record for this board. It has no Column attribute, unlike the mapped
    /// fields above, so it is carried alongside the row rather than read from a column of this
    /// table.
    /// </summary>
    public ProjectWorkBoardFileInfo? ProjectWorkBoardFileInfo { get; set; }
}
