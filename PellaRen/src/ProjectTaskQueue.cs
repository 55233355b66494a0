/*
 * Describes a project task request, whose Table and Column attributes name
 * WTIPROJECT_TASK_QUEUE_TB and its columns. A request date and key identify it, and the other
 * fields give the task type and status, the project and company mapping, display and worker types,
 * meter type, request reasons, work codes and a defect expiry date. Most fields are enums or
 * strings.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 프로젝트작업요청
/// </summary>
[Table("WTIPROJECT_TASK_QUEUE_TB")]
public class ProjectTaskQueue : BaseDml
{
    [Column("REQ_DT")] public string ReqDt { get; set; } // 요청일자

    [Column("REQ_KEY")] public string ReqKey { get; set; } // 요청키

    [Column("TASK_TYPE")] public ProjectTaskType TaskType { get; set; } // 작업유형

    [Column("TASK_STTUS")] public ProjectTaskStatus TaskStatus { get; set; } // 작업상태

    [Column("PROJECT_ID")] public int ProjectId { get; set; } // 프로젝트식별자

    [Column("PROJECT_COMPANY_MAP_ID")] public int ProjectCompanyMapId { get; set; } // 프로젝트회사맵핑식별자

    [Column("DISPLAY_TYPE")] public DisplayType DisplayType { get; set; } //표시구분(SINGLE, BUNDLE)

    [Column("WORKER_TYPE")] public MeterWorkerType WorkerType { get; set; } // 작업자구분(검침원, 교체원)

    [Column("JOB_MNG_TYPE")] public MeterJobMngType JobMngType { get; set; } // 검침작업관리구분

    [Column("MNG_REPLACE_TYPE")] public MngReplaceType MngReplaceType { get; set; } // 교체원 관리 업무 유파 타입

    [Column("METER_TYPE")] public string MeterType { get; set; } // 미터종류

    [Column("REQ_REASON")] public string? ReqReason { get; set; } // 요청사유(계량기오기)

    [Column("REQ_REASON2")] public string? ReqReason2 { get; set; } // 요청사유2

    [Column("NOTE")] public string? Note { get; set; } // 비고

    [Column("WORK_DIVISION_CODE")] public string? WorkDivisionCode { get; set; } // 작업구분 code

    [Column("WORK_REASON_CODE")] public string? WorkReasonCode { get; set; } // 작업사유코드

    [Column("DEFECT_EXPIRATION_DT")] public string? DefectExpirationDt { get; set; } // 불량유효기간일자

    /// <summary>
    /// ProjectName and CompanyName have no Column attribute, unlike the fields above, and carry
    /// names alongside the request.
    /// </summary>
    public string? ProjectName { get; set; } // 프로젝트명

    public string? CompanyName { get; set; } // 회사명
}
