using LanvoRix;

namespace PellaRen;

/// <summary>
/// 프로젝트 작업 적용검침항목
/// </summary>
[Table("WTIPROJECT_TASK_SUY_TB")]
public class ProjectTaskSuy : BaseDml
{
    /// <summary>
    /// ReqDt and ReqKey point to the ProjectTaskQueue row. Each customer attached to the request is
    /// one row here.
    /// </summary>
    [Column("REQ_DT")] public string ReqDt { get; set; } // 요청일자

    [Column("REQ_KEY")] public string ReqKey { get; set; } // 요청키

    [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; } // 수요자 PK 값
}
