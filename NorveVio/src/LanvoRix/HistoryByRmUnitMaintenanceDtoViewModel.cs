using System;
using System.Collections.ObjectModel;

namespace LanvoRix
{
    /// <summary>
    /// 상수도 설비 유지관리 이력 보고서 - 각 상수도 설비 유지관리 이력 데이터
    /// </summary>
    public class HistoryByRmUnitMaintenanceDtoViewModel
    {
        /// <summary>
        /// Nullable, so a record can carry no log type at all.
        /// </summary>
        public System.Byte? HistoryLogType { get; set; }

        public System.DateTime? HistoryLogDate { get; set; }

        /// <summary>
        /// 원본 수용가 총괄 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel OriginalSuyonggaTotalInfo { get; set; }

        /// <summary>
        /// Initialised at construction so callers can add to it without a null check, unless a
        /// setter replaces it with null.
        /// </summary>
        public ObservableCollection<string> SystemColumnNames { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// 유지관리 수용가 총괄 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaTotalInfo { get; set; }
    }
}
