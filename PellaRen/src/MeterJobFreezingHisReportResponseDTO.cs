/*
 * Result of the history summary report, given as two nested views over counts. DataList groups by
 * BaseDt, and each cell holds a total plus per-SiGunGu counts. DivisionDataList groups by
 * DivisionInfo, and each entry holds per-BaseDt cells with a total and five categorised breakdowns
 * of MstCd counts. BeforeYearList and CurrentYearList are flat lists of per-SiGunGu counts.
 */
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobFreezingHisReportResponseDTO
    {//이력집계보고 Response
        public IEnumerable<MeterFrozenBurstCell> DataList { get; set; } = Enumerable.Empty<MeterFrozenBurstCell>();
        public IEnumerable<MeterFrozenBurstDivisionCell> DivisionDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionCell>();
        public IEnumerable<MeterFrozenBurstSubCell> BeforeYearList { get; set; } = Enumerable.Empty<MeterFrozenBurstSubCell>();
        public IEnumerable<MeterFrozenBurstSubCell> CurrentYearList { get; set; } = Enumerable.Empty<MeterFrozenBurstSubCell>();
    }
    #region ===== MeterFrozenBurstCell ==========
    public class MeterFrozenBurstCell
    {
        /// <summary>
        /// BaseDt is nullable, so a cell may carry no date.
        /// </summary>
        public DateTime? BaseDt { get; set; }
        public int TotalCount { get; set; }
        /// <summary>
        /// This is a concrete List initialised empty, so cells can be appended to one at a time.
        /// Most other collections in this file are IEnumerable and must be replaced as a whole.
        /// </summary>
        public List<MeterFrozenBurstSubCell> SubDataList { get; set; } = new List<MeterFrozenBurstSubCell>();
    }
    public class MeterFrozenBurstSubCell
    {//구시군별
        /// <summary>
        /// The same row type is used inside DataList cells and in the before-year and current-year
        /// lists, carrying both a DivisionInfo and the SiGunGu code and name.
        /// </summary>
        public DivisionInfo DivisionInfo { get; set; }
        public string SiGunGuCd { get; set; }
        public string SiGunGuName { get; set; }
        public int Count { get; set; }
    }
    #endregion

    #region ===== MeterFrozenBurstDivisionCell ==========
    public class MeterFrozenBurstDivisionCell
    {
        public DivisionInfo DivisionInfo { get; set; }
        /// <summary>
        /// One entry per BaseDt within this division; the sequence starts empty.
        /// </summary>
        public IEnumerable<MeterFrozenBurstDivisionSubCell> SubDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionSubCell>();
    }
    /// <summary>
    /// One BaseDt within a division. It holds TotalCount plus five breakdowns: before-meter type,
    /// build type, frozen reason type, lagging type and after-meter type. Each breakdown defaults
    /// to an empty sequence.
    /// </summary>
    public class MeterFrozenBurstDivisionSubCell
    {
        public DateTime? BaseDt { get; set; }
        public int TotalCount { get; set; }
        public IEnumerable<MeterFrozenBurstDivisionTypeSubCell> SubBeforeMeterTypeDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionTypeSubCell>();
        public IEnumerable<MeterFrozenBurstDivisionTypeSubCell> SubBuildTypeDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionTypeSubCell>();
        public IEnumerable<MeterFrozenBurstDivisionTypeSubCell> SubFrozenReasonTypeDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionTypeSubCell>();
        public IEnumerable<MeterFrozenBurstDivisionTypeSubCell> SubLaggingTypeDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionTypeSubCell>();
        public IEnumerable<MeterFrozenBurstDivisionTypeSubCell> SubAfterMeterTypeDataList { get; set; } = Enumerable.Empty<MeterFrozenBurstDivisionTypeSubCell>();
    }
    /// <summary>
    /// A single code/name pair with its count, forming the leaf of every breakdown list above.
    /// </summary>
    public class MeterFrozenBurstDivisionTypeSubCell
    {
        public string MstCd { get; set; }
        public string MstName { get; set; }
        public int Count { get; set; }
    }
    #endregion
}
