namespace PellaRen;

/// <summary>
/// 계량기 할당 상태 정보 모델
/// </summary>
public class LicenseDeviceStatus
{
    /// <summary>
    /// 라이선스당 장치 수 ( 고정 / CD_ITEM ( CODE_ITEM = "DevicePerLicense" ) 1000 )
    /// </summary>
    public const int DevicePerLicense = 1000;

    /// <summary>
    /// 잔여 라이선스 개수
    /// </summary>
    public int AvailableLicenseCount { get; set; }

    /// <summary>
    /// 잔여 계량기 수
    /// </summary>
    public int AvailableDeviceCount { get; set; }

    /// <summary>
    /// 사용 중 라이선스 개수
    /// </summary>
    public int UsingLicenseCount { get; set; }

    /// <summary>
    /// 사용 중 계량기 수
    /// </summary>
    public int UsingDeviceCount { get; set; }

    /// <summary>
    /// 초과 라이선스 개수
    /// </summary>
    public int DiffLicenseCount { get; set; }

    /// <summary>
    /// 초과 계량기 수
    /// </summary>
    public int DiffDeviceCount { get; set; }

    /// <summary>
    /// 사용률 = ( 사용수량 / 총계량 ) * 100
    /// </summary>
    public double? UsageRate { get; set; }
}
