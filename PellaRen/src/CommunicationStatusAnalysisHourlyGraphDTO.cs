/*
 * Requests hourly graph data of communication statistics for a DateTime span and a target
 * selection, returning CommunicationStatisticsHourlyGraph items.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
    public class CommunicationStatusAnalysisHourlyGraphRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public TargetFilterType TargetFilterType { get; set; }
        /// <summary>
        /// TargetIdList starts as an empty sequence, not null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    }

    public class CommunicationStatusAnalysisHourlyGraphResponseDTO : GetResponseBaseDTO<CommunicationStatisticsHourlyGraph?>
    {
    }
