using LanvoRix;

namespace PellaRen;

/// <summary>
/// AMI 원격개폐기 교체 프로젝트 수용가 배정 내역 테이블
/// </summary>
[Table("WTIHIS_PROJECT_SUYONGGA_ALLOC_TB")]
public class HisProjectSuyonggaAlloc : BaseDml
{
    /// <summary>
    /// 정보 생성 후 DB에 저장된 PK
    /// </summary>
    [Column("ALLOC_ID")]
    public int AllocId { get; set; }

    /// <summary>
    /// 배정 pk (유니크)
    /// </summary>
    [Column("ALLOC_KEY")]
    public string AllocKey { get; set; }

    /// <summary>
    /// 프로젝트-수용가 맵핑 pk
    /// 즉 현재 u/c 포함 누가 담당중인지 정보
    /// </summary>
    [Column("MAP_KEY")]
    public string MapKey { get; set; }

    /// <summary>
    /// 작업자 user pk
    /// </summary>
    [Column("WORK_USR_SEQ_ID")]
    public int WorkUserSeqId { get; set; }

    /// <summary>
    /// 작업 구분
    /// </summary>
    [Column("WORK_TYPE")]
    public WorkType WorkType { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string Note { get; set; }
}
