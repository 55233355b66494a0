/*
 * Trend result for one project and company mapping: InstallProgressTrend rows through the base
 * response, the project and mapping records, the construction and manufacturing company infos, and
 * summary counts.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompanyInstallProgressTrendResponseDTO : GetResponseBaseDTO<InstallProgressTrend>
    {
        public HisProject HisProject { get; set; }
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
        public CompanyInfo ConsCompanyInfo { get; set; }
        public CompanyInfo ManuCompanyInfo { get; set; }
        public int ContractCnt { get; set; }
        public int InstalledCnt { get; set; }
        public int OperationCnt { get; set; }
        /// <summary>
        /// The Stacked counts are stored apart from ContractCnt, InstalledCnt and OperationCnt;
        /// nothing here derives one from another.
        /// </summary>
        public int StackedInstallCnt { get; set; }
        public int StackedHeadCnt { get; set; }
        public int StackedHeadInputCnt { get; set; }
        public int AvgInstallCnt { get; set; }
        public int MaxInstallCnt { get; set; }
        /// <summary>
        /// Each Avg, Max and Min figure pairs an int count with a date kept as a string, not a
        /// DateTime; an unset count is 0 and its date null.
        /// </summary>
        public string MaxInstallDt { get; set; }
        public int MinInstallCnt { get; set; }
        public string MinInstallDt { get; set; }
        public int AvgHeadCnt { get; set; }
        public int MaxHeadCnt { get; set; }
        public string MaxHeadDt { get; set; }
        public int MinHeadCnt { get; set; }
        public string MinHeadDt { get; set; }
        /// <summary>
        /// Starts as an empty sequence rather than null.
        /// </summary>
        public IEnumerable<IspCommType> IspCommTypeList { get; set; } = Enumerable.Empty<IspCommType>();

    }
}
