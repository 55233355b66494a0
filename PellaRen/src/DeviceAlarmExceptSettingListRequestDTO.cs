using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Search filter for device-alarm exclusions, combining simple fields with customer, meter and
/// terminal filters.
/// </summary>
public class DeviceAlarmExceptSettingListRequestDTO : GetRequestBaseDTO
{

    public SuyonggaSearchType SuyonggaSearchType { get; set; }
    public string? SuyonggaSearchValue { get; set; }
    public string? CityCode { get; set; }
    public DeviceAlarmStatus DeviceAlarmStatus { get; set; }
    public string? Reason { get; set; }

    // ======================================
    // 수용가 정보 
    // =======================================

    /// <summary>
    /// 수용가 Filter 조건 
    /// </summary>
    public FilterSuyonggaInfo? FilterSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 Filter 조건 
    /// </summary>
    public FilterMeterUnitInfo? FilterMeterUnitInfo { get; set; }

    /// <summary>
    /// 단말기 Filter 조건 
    /// </summary>
    public FilterRmUnitInfo? FilterRmUnitInfo { get; set; }

}
