using LanvoRix;

namespace PellaRen;

/// <summary>
/// AMI 원격개폐기 교체 프로젝트 관리 테이블
/// </summary>
[Table("WTIHIS_PROJECT_TB")]
public class HisProject : BaseDml
{
    #region [필드]
    /// <summary>
    /// 정보 생성 후 DB에 저장된 PK
    /// </summary>
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }

    /// <summary>
    /// 프로젝트 식별 pk
    /// </summary>
    [Column("PROJECT_KEY")]
    public string ProjectKey { get; set; }

    /// <summary>
    /// 프로젝트 명
    /// </summary>
    [Column("PROJECT_NM")]
    public string ProjectName { get; set; }

    /// <summary>
    /// 프로젝트 설명
    /// </summary>
    [Column("PROJECT_DESC")]
    public string ProjectDesc { get; set; }

    /// <summary>
    /// 프로젝트 부문 구분
    /// </summary>
    [Column("PROJECT_TYPE")]
    public ProjectType ProjectType { get; set; }

    /// <summary>
    /// 진행 상태
    /// </summary>
    [Column("PROGRESS_STTUS")]
    public ProgressStatus ProgressStatus { get; set; }

    /// <summary>
    /// 계약 정보
    /// </summary>
    [Column("CONTRACT_INFO")]
    public string? ContractInfo { get; set; }

    /// <summary>
    /// 시작일
    /// </summary>
    [Column("START_DT")]
    public string? StartDt { get; set; }

    /// <summary>
    /// 종료일
    /// </summary>
    [Column("END_DT")]
    public string? EndDt { get; set; }

    /// <summary>
    /// 완료 예정일
    /// </summary>
    [Column("COMPLETE_DUE_DT")]
    public string? CompleteDueDt { get; set; }

    /// <summary>
    /// 완료일
    /// </summary>
    [Column("COMPLETE_DT")]
    public string? CompleteDt { get; set; }

    /// <summary>
    /// 예산 첫번째 항목
    /// </summary>
    [Column("BUDGET_ITEM_1")]
    public string? BudgetItem1 { get; set; }

    /// <summary>
    /// 예산 첫번째 항목 금액
    /// </summary>
    [Column("BUDGET_COST_1")]
    public double BudgetCost1 { get; set; }

    /// <summary>
    /// 예산 두번재 항목
    /// </summary>
    [Column("BUDGET_ITEM_2")]
    public string? BudgetItem2 { get; set; }

    /// <summary>
    /// 예산 두번째 항목 금액
    /// </summary>
    [Column("BUDGET_COST_2")]
    public double BudgetCost2 { get; set; }

    /// <summary>
    /// 예산 세번째 항목
    /// </summary>
    [Column("BUDGET_ITEM_3")]
    public string? BudgetItem3 { get; set; }

    /// <summary>
    /// 예산 세번째 항목 금액
    /// </summary>
    [Column("BUDGET_COST_3")]
    public double BudgetCost3 { get; set; }

    /// <summary>
    /// 총 수용가 수
    /// ( 프로젝트에 참여하는 제조사-지역 교체업체 에서 관리하고 있는 수용가 수 총합 )
    /// </summary>
    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }

    /// <summary>
    /// 담당 부서
    /// </summary>
    [Column("MNG_DEPARTMENT")]
    public string? MngDepartment { get; set; }

    /// <summary>
    /// 담당자 명
    /// </summary>
    [Column("MNG_NM")]
    public string? MngName { get; set; }

    /// <summary>
    /// 담당자 전화번호
    /// </summary>
    [Column("MNG_TEL_NO")]
    public string? MngTelNo { get; set; }
    #endregion
}
