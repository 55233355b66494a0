using LanvoRix;

namespace PellaRen;

/// <summary>
/// 특정 프로젝트-업체 맵별, 수용가 진행상황 정리해서 보여주는 맵 내부의 데이터 객체
/// </summary>
[Table("WTIHIS_PROJECT_SUYONGGA_MAP_TB")]
public class HisProjectSuyonggaMapPerWorker : BaseModel
{
    /// <summary>
    /// One count per assigned worker. A value of -1 groups the rows that have no worker assigned.
    /// </summary>
    [Column("RM_UNIT_USR_SEQ_ID")]
    public int RmUnitUserSeqId { get; set; }

    /// <summary>
    /// 갯수
    /// </summary>
    [Column("CNT")]
    public int Cnt { get; set; }
}
