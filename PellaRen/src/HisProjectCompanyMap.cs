using System;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// AMI 원격개폐기 교체 프로젝트 관리 테이블
/// </summary>
[Table("WTIHIS_PROJECT_COMPANY_MAP_TB")]
public class HisProjectCompanyMap : BaseDml
{
    #region [기본 필드]
    /// <summary>
    /// 정보 생성 후 DB에 저장된 PK
    /// </summary>
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    /// <summary>
    /// 매핑 키
    /// </summary>
    [Column("PROJECT_COMPANY_MAP_KEY")]
    public string? ProjectCompanyMapKey { get; set; }

    /// <summary>
    /// 프로젝트 식별 pk
    /// </summary>
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }

    /// <summary>
    /// 담당 공사 회사 pk
    /// </summary>
    [Column("CONS_COMPANY_ID")]
    public int ConsCompanyId { get; set; }

    /// <summary>
    /// 담당 제조 회사 pk
    /// </summary>
    [Column("MANU_COMPANY_ID")]
    public int ManuCompanyId { get; set; }

    /// <summary>
    /// 계약 정보
    /// </summary>
    [Column("CONTRACT_INFO")]
    public string? ContractInfo { get; set; } = null;

    /// <summary>
    /// 진행 상태
    /// </summary>
    [Column("PROGRESS_STTUS")]
    public ProgressStatus ProgressStatus { get; set; }

    /// <summary>
    /// 영업 담당자 명
    /// </summary>
    [Column("SALES_MNG_NM")]
    public string? SalesMngName { get; set; }

    /// <summary>
    /// 영업 담당자 전화번호
    /// </summary>
    [Column("SALES_MNG_TEL_NO")]
    public string? SalesMngTelNo { get; set; }

    /// <summary>
    /// 현장 담당자 명
    /// </summary>
    [Column("FIELD_MNG_NM")]
    public string? FieldMngName { get; set; }

    /// <summary>
    /// 현장 담당자 전화번호
    /// </summary>
    [Column("FIELD_MNG_TEL_NO")]
    public string? FieldMngTelNo { get; set; }

    /// <summary>
    /// 계약 체결일
    /// </summary>
    [Column("CONTRACT_DT")]
    public string? ContractDt { get; set; } = null;

    /// <summary>
    /// 완료 예정일
    /// </summary>
    [Column("COMPLETE_DUE_DT")]
    public string? CompleteDueDt { get; set; } = null;

    /// <summary>
    /// 완료일
    /// </summary>
    [Column("COMPLETE_DT")]
    public string? CompleteDt { get; set; } = null;


    /// <summary>
    /// 예산
    /// </summary>
    [Column("BUDGET_COST")]
    public double BudgetCost { get; set; }

    /// <summary>
    /// 교체 건수
    /// </summary>
    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }

    /// <summary>
    /// 목표 적용률
    /// </summary>
    [Column("TARGET_RCV_RATE")]
    public double TargetRcvRate { get; set; }

    /// <summary>
    /// 설치 건수 부핻목표 사유
    /// </summary>
    [Column("INSTALL_CNT_COMPLETION_REASON")]
    public string? InstallCntCompletionReasion { get; set; } = null;

    /// <summary>
    /// 적용률 부핻목표 사유
    /// </summary>
    [Column("RCV_RATE_COMPLETION_REASON")]
    public string? RcvRateCompletionReasion { get; set; } = null;

    /// <summary>
    /// 관할 구역
    /// </summary>
    [Column("JURISDICTION_AREA")]
    public string? JurisdictionArea { get; set; } = null;

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; } = null;
    #endregion

    #region [부가 정보]
    /// <summary>
    /// The names and addresses in this region carry no Column attribute. They are filled from
    /// joined rows for display and are not stored in this table.
    /// </summary>
    public string? ProjectName { get; set; }

    public string? ConsCompanyName { get; set; }

    public string? ConsAddress { get; set; }

    public string? ManuCompanyName { get; set; }

    public string? ManuAddress { get; set; }
    #endregion

    #region [편의성 필드]
    /// <summary>
    /// Parses ContractDt as a compact "yyyyMMdd" string, so "20240315" becomes 15 March 2024 at
    /// midnight. Null, empty or malformed text yields null instead of throwing, which lets a bad
    /// stored value show as blank.
    /// </summary>
    public DateTime? DisplayContractDt
    {
        get
        {
            if (string.IsNullOrEmpty(ContractDt))
            {
                return null;
            }

            // A null format provider means the current culture is used. Any extra characters,
            // separators or a time part make the parse fail.
            if (DateTime.TryParseExact(ContractDt, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var result))
            {
                return result;
            }
            return null;
        }
    }

    /// <summary>
    /// This follows the same rule as DisplayContractDt, applied to CompleteDueDt. An unparsable
    /// value gives null.
    /// </summary>
    public DateTime? DisplayCompleteDueDt
    {
        get
        {
            if (string.IsNullOrEmpty(CompleteDueDt))
            {
                return null;
            }
            if (DateTime.TryParseExact(CompleteDueDt, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var result))
            {
                return result;
            }
            return null;
        }
    }
    #endregion
}
