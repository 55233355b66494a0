using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen
{
    public class RmTargetChangeStatusBoardListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// Unlike the maintenance-board and note requests, this one starts at 미지정 rather
        /// than the enum's zero value.
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.미지정;
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        // 수용가 용 필터 - 수용가정보
        // 수용가 용 필터 - 계량기
        // 수용가 용 필터 - 검침단위
        // 수용가 용 필터 - 과금정보

        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
        public FilterChargingInfo FilterChargingInfo { get; set; }
        /// <summary>
        /// Defaults to empty, so leaving it out gives an empty id list rather than null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    }
}
