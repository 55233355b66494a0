/*
 * Carries the hourly communication analysis query and its reply, parameterized with
 * CommunicationStatusAnalysis. The request has no DateTime bounds. It narrows by TargetFilterType
 * with ids, two nullable search objects, a recovery flag, an abnormal type and five
 * FilterStatusInfo lists. The response adds aggregate CommunicationStatistics and five lists with
 * matching names.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
    public class CommunicationStatusAnalysisHourlyRequestDTO : GetRequestBaseDTO
    {
        public TargetFilterType TargetFilterType { get; set; }
        /// <summary>
        /// Starts as an empty sequence, not null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        public FilterSuyonggaSearch? FilterSuyonggaSearch { get; set; }
        public FilterRmUnitSearch? FilterRmUnitSearch { get; set; }
        /// <summary>
        /// IsRecovery defaults to false and CommunicationAbnormalType defaults to ALL when unset.
        /// </summary>
        public bool IsRecovery { get; set; } = false;
        public CommunicationAbnormalType CommunicationAbnormalType { get; set; } = CommunicationAbnormalType.ALL;
        /// <summary>
        /// All five filter lists default to empty sequences, and their entries are nullable.
        /// </summary>
        public IEnumerable<FilterStatusInfo?> JoJungCodeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> AbnormalContinuousList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }

    /// <summary>
    /// CommunicationStatistics is a new instance per response, so it is non-null even if never set.
    /// </summary>
    public class CommunicationStatusAnalysisHourlyResponseDTO : GetResponseBaseDTO<CommunicationStatusAnalysis?>
    {
        // 집계
        public CommunicationStatistics CommunicationStatistics { get; set; } = new CommunicationStatistics();
        // 검색조건
        public IEnumerable<FilterStatusInfo?> JoJungCodeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> AbnormalContinuousList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
