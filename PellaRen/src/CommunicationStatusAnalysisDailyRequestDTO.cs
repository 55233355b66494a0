/*
 * Carries the daily communication analysis query and its reply, parameterized with
 * CommunicationStatusAnalysis. The request narrows by TargetFilterType with ids, two search
 * objects, a recovery flag, an abnormal type and five FilterStatusInfo lists. The response adds
 * aggregate CommunicationStatistics and five lists with the same names and types.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

/*
 * 1. 일별 
 * [통신 > 통신현황 > 날짜별: 미수신율 분석]
 */

namespace PellaRen;
    public class CommunicationStatusAnalysisDailyRequestDTO : GetRequestBaseDTO
    {
        public TargetFilterType TargetFilterType { get; set; }
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        /// <summary>
        /// Both search objects are nullable with no default, so they stay null unless set.
        /// </summary>
        public FilterSuyonggaSearch? FilterSuyonggaSearch { get; set; }
        public FilterRmUnitSearch? FilterRmUnitSearch { get; set; }
        /// <summary>
        /// IsRecovery defaults to false and CommunicationAbnormalType defaults to ALL.
        /// </summary>
        public bool IsRecovery { get; set; } = false;
        public CommunicationAbnormalType CommunicationAbnormalType { get; set; } = CommunicationAbnormalType.ALL;
        /// <summary>
        /// The five lists begin as empty sequences, though their entries are nullable.
        /// </summary>
        public IEnumerable<FilterStatusInfo?> JoJungCodeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> CommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo?> AbnormalContinuousList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }

    /// <summary>
    /// CommunicationStatistics is created per instance, so it is not null unless a caller assigns
    /// null.
    /// </summary>
    public class CommunicationStatusAnalysisDailyResponseDTO : GetResponseBaseDTO<CommunicationStatusAnalysis?>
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
