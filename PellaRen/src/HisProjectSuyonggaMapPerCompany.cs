using LanvoRix;

namespace PellaRen;

/// <summary>
/// 특정 프로젝트-업체 맵별, 수용가 진행상황 정리해서 보여주는 맵 내부의 데이터 객체
/// </summary>
[Table("WTIHIS_PROJECT_SUYONGGA_MAP_TB")]
public class HisProjectSuyonggaMapPerCompany : BaseModel
{
    /// <summary>
    /// This is an aggregate row over the suyongga map table: one count per company map and job
    /// status pair.
    /// </summary>
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    /// <summary>
    /// The status values come from the grouping query that fills this row.
    /// </summary>
    [Column("WORKER_RM_JOB_STATUS")]
    public WorkerRmJobStatus WorkerRmJobStatus { get; set; }

    /// <summary>
    /// 갯수
    /// </summary>
    [Column("CNT")]
    public int Cnt { get; set; }
}
