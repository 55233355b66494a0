using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

public class SuyonggaNoteListRequestDTO : GetRequestBaseDTO
{
    /// <summary>
    /// Left at the enum's zero value by default.
    /// </summary>
    public TargetFilterType TargetFilterType { get; set; }
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public string RegistUser { get; set; }
    public string Note { get; set; }
    // 수용가 용 필터 - 수용가정보
    // 수용가 용 필터 - 계량기
    // 수용가 용 필터 - 검침단위
    // 수용가 용 필터 - 과금정보

    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    public FilterChargingInfo FilterChargingInfo { get; set; }
    /// <summary>
    /// Empty by default, not null.
    /// </summary>
    public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
}
