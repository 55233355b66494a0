using LanvoRix;

namespace PellaRen;

/// <summary>
/// Ties one project to one company for a contract. Holds progress, contract, due and completion
/// dates, the contracted unit count, budget, and the contact names and phone numbers of the
/// manager, sales and field staff. Only the manager and contact fields are nullable.
/// </summary>
public class MobileProjectCompanyMap
{
    /// <summary>
    /// 사업 ID
    /// </summary>
    public int ProjectId { get; set; }

    /// <summary>
    /// 사업명
    /// </summary>
    public string ProjectName { get; set; }

    /// <summary>
    /// 업체 ID
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName { get; set; }

    /// <summary>
    /// 진행 상황
    /// </summary>
    public ProgressStatus ProgressStatus { get; set; }

    /// <summary>
    /// 계약 일자
    /// </summary>
    public DateTime? ContractDt { get; set;}

    /// <summary>
    /// 완료 예정일
    /// </summary>
    public DateTime? CompleteDueDt { get; set; }

    /// <summary>
    /// 완료일
    /// </summary>
    public DateTime? CompleteDt { get; set; }

    /// <summary>
    /// 계약 대수
    /// </summary>
    public int ContractCnt { get; set; }

    /// <summary>
    /// 담당자명
    /// </summary>
    public string? MngName { get; set; }

    /// <summary>
    /// 유선전화번호
    /// </summary>
    public string? MngTelNo { get; set; }

    /// <summary>
    /// 영업담당자명
    /// </summary>
    public string? SalesMngName { get; set; }

    /// <summary>
    /// 영업담당 유선전화번호
    /// </summary>
    public string? SalesMngTelNo { get; set; }

    /// <summary>
    /// 현장담당자명
    /// </summary>
    public string? FieldMngName { get; set; }

    /// <summary>
    /// 현장담당 유선전화번호
    /// </summary>
    public string? FieldMngTelNo { get; set; }

    /// <summary>
    /// 예산비용
    /// </summary>
    public double BudgetCost { get; set; }
}
