/*
 * Response for the project-company communication graph. Daily rows of
 * CommunicationStatisticsDailyGraphExtension come through the base type, and project and company
 * identity, completion date and count, two statistics snapshots and two trend series sit alongside
 * them.
 */
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CommunicationStatusAnalysisTrendByProjectCompanyGraphResponseDTO : GetResponseBaseDTO<CommunicationStatisticsDailyGraphExtension>
    {
        public int    ProjectId       { get; set; }
        public string ProjectName     { get; set; }
        public string CompanyName     { get; set; }
        public DateTime CompleteDateTime { get; set; }
        public int CompleteCount      { get; set; }

        /// <summary>
        /// Both statistics objects and both trend sequences are initialized, so they are null only
        /// if a caller assigns null.
        /// </summary>
        public CommunicationStatistics CommunicationStatisticsByComplete { get; set; } = new CommunicationStatistics();
        public CommunicationStatistics CommunicationStatisticsByOperation { get; set; } = new CommunicationStatistics();
        public IEnumerable<CommunicationTrendData> CommunicationTrendData { get; set; } = Enumerable.Empty<CommunicationTrendData>();
        public IEnumerable<CommunicationTrendData> CommunicationTrendDataByComplete { get; set; } = Enumerable.Empty<CommunicationTrendData>();
    }
}
