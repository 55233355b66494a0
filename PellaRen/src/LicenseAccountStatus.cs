using LanvoRix;

namespace PellaRen;

/// <summary>
/// 라이선스 계정 상태 정보
/// </summary>
public class LicenseAccountStatus
{
    /// <summary>
    /// 라이센스 계정 ID SEQ_TB_TB_LICENSE_ACCOUNT
    /// </summary>
    public LicenseAccountType LicenseAccountType { get; set; }

    /// <summary>
    /// 잔여 계량기 수
    /// </summary>
    public int AvailableCount { get; set; }

    /// <summary>
    /// 사용 중 계량기 수
    /// </summary>
    public int UsingCount { get; set; }

    /// <summary>
    /// 초과 계량기 수
    /// </summary>
    public int DiffCount { get; set; }

    /// <summary>
    /// 사용률 = ( 사용수량 / 총계량 ) * 100
    /// </summary>
    public double? UsageRate { get; set; }
}
