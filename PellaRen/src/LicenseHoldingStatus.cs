namespace PellaRen;

/// <summary>
/// 라이선스 보유 상황 정보
/// </summary>
public class LicenseHoldingStatus
{
    /// <summary>
    /// 전체 계약 수
    /// </summary>
    public int TotalCount { get; set; }

    /// <summary>
    /// 프로젝트 계약 수
    /// </summary>
    public int ProjectCount { get; set; }

    /// <summary>
    /// 유지보수 계약 수
    /// </summary>
    public int MaintenanceCount { get; set; }

    #region 기간구분 추가
    /// <summary>
    /// 무상기간 계약 수
    /// </summary>
    public int FreePeriodCount { get; set; }
    #endregion
}
