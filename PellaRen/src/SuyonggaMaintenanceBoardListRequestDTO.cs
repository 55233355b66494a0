using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardListRequestDTO : GetRequestBaseDTO
{
    /// <summary>
    /// No initializer, so this starts at the enum's zero value rather than the 미지정
    /// default of the change-status requests.
    /// </summary>
    public TargetFilterType TargetFilterType { get; set; }
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public MngRst MngRst { get; set; }
    public string RegistUser { get; set; }
    public string MngNote { get; set; }
    // 수용가 용 필터 - 수용가정보
    // 수용가 용 필터 - 계량기
    // 수용가 용 필터 - 검침단위
    // 수용가 용 필터 - 과금정보

    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    public FilterChargingInfo FilterChargingInfo { get; set; }
    public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    /// <summary>
    /// Both lists default to empty sequences.
    /// </summary>
    public IEnumerable<MngType> MngTypeList { get; set; } = Enumerable.Empty<MngType>();
}
