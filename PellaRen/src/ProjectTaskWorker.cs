using LanvoRix;

namespace PellaRen;

/// <summary>
/// 프로젝트 작업 작업자
/// </summary>
[Table("WTIPROJECT_TASK_WORKER_TB")]
public class ProjectTaskWorker : BaseDml
{
    /// <summary>
    /// One row per worker assigned to the request, keyed by the same ReqDt and ReqKey pair.
    /// </summary>
    [Column("REQ_DT")] public string ReqDt { get; set; } // 요청일자
    [Column("REQ_KEY")] public string ReqKey { get; set; } // 요청키
    [Column("WORKER_ID")] public int WorkerId { get; set; } // 작업자식별자
}
