using System;
using System.Collections.Generic;
using System.Linq;

namespace ObvoTo
{
    public class FrozenHisExportData
    {
        public DateTime? BaseDt { get; set; }
        public int TotalCount { get; set; }
        public string DivisionName { get; set; }

        /// <summary>
        /// DataList and SubDataList are public fields, not properties, and each starts as an empty
        /// list rather than null.
        /// </summary>
        public List<FrozenBurstCell> DataList = new List<FrozenBurstCell>();

        /// <summary>
        /// Walk-In Data 전용 별도 인스턴스
        /// DataList에 대한 내용을 서브로 담고 있으므로, 그 중 유효성 체크가 불필요한 Walk-In만 넘기는 것
        /// </summary>
        public List<FrozenBurstSubCell> SubDataList = new List<FrozenBurstSubCell>();
    }

    /// <summary>
    /// 동결/공사중 Cell 요소
    /// </summary>
    public class FrozenBurstCell
    {
        public DateTime? BaseDt { get; set; }
        public int TotalCount { get; set; }
        public string DivisionName { get; set; }

        /// <summary>
        /// Walk-In 전용 List
        /// General/Commercial로만 공사중 구분이 되어있는데,
        /// 그 중 Walk-In이라는 추가 구분이 있음
        /// </summary>
        public List<FrozenBurstSubCell> SubDataList = new List<FrozenBurstSubCell>();

        /// <summary>
        /// SubData전용. 미터 구분별로 먼저 Nullable 체크를 거치고, List(Enumerable)에 Count -1을 할당
        /// </summary>
        public IEnumerable<FrozenBurstSubCell> SubBeforeMeterTypeDataList = Enumerable.Empty<FrozenBurstSubCell>(); // Before Meter Type
        public IEnumerable<FrozenBurstSubCell> SubBuildTypeDataList = Enumerable.Empty<FrozenBurstSubCell>(); // Building Type
        public IEnumerable<FrozenBurstSubCell> SubFrozenReasonTypeDataList = Enumerable.Empty<FrozenBurstSubCell>(); // Frozen Reason Type
        public IEnumerable<FrozenBurstSubCell> SubLaggingTypeDataList = Enumerable.Empty<FrozenBurstSubCell>(); // Lagging Type
        public IEnumerable<FrozenBurstSubCell> SubAfterMeterTypeDataList = Enumerable.Empty<FrozenBurstSubCell>(); // After Meter Type
    }

    /// <summary>
    /// basecd별로 쌓아주는 하위 요소
    /// </summary>
    public class FrozenBurstSubCell
    {
        public string DivisionName { get; set; }
        public int Count { get; set; }
        public string Cd { get; set; }
        public string Name { get; set; }

        public FrozenBurstSubCell() { }
    }
}
