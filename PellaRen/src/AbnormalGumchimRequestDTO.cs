using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// Abnormal-usage query combining a target scope, customer and meter filters, a time range and
    /// several status lists.
    /// </summary>
    public class AbnormalGumchimRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 통계 데이터를 조회하기 위한 조건을 검색하기 위한 타입
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; }

        /// <summary>
        /// TargetFilterType 이 TargetFilterType.AreaPick 일 때만 사용되는 필터조건, 해당 계통에 포함된 수용가 번호 
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// RM에서 필터 조작하여 조회할떄 필요(지구명,사업명 등) -  AbnormalGumchimData의 필디 재사용 
        /// </summary>
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        /// <summary>
        /// Meter filter with no initializer; it may be null, like FilterSuyonggaInfo.
        /// </summary>
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }

        /// <summary>
        /// Time window for the query.
        /// </summary>
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

        // 현재 발생중인 항목만 필터릹 해야할 때 사용 -> 모바일 현장알림창에서 사용됨
        public bool IsCurrentlyOccur { get; set; }

        /// <summary>
        /// Status filter lists default to empty rather than null; the response carries lists with
        /// the same names.
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitAbnormalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AbnormalStatusListByWaterLeak { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AbnormalStatusListByAmountUsed { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
