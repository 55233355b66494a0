/*
 * Response for overall communication status. The base type is parameterized with object, and the
 * content travels in the named properties: statistics, a summary list, alarm text, daily and
 * hourly trends, an abnormal summary and two sudden-drop breakdowns.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class CommunicationStatusTotalInformationResponseDTO : GetResponseBaseDTO<object>
    {
        /// <summary>
        /// None of these properties has an initializer, so each one is null until it is set.
        /// </summary>
        public CommunicationStatistics CommunicationStatistics { get; set; }
        public IEnumerable<CommunicationStatisticsSummary> CommunicationStatisticsSummary { get; set; }
        public string CommunicationAlarmContent { get; set; }
        public CommunicationTrendDaily CommunicationTrendDaily { get; set; }
        public CommunicationTrendHourly CommunicationTrendHourly { get; set; }
        public CommunicationAbnormalSummary CommunicationAbnormalSummary { get; set; }
        public CommunicationSuddenDropCompanyStatus CommunicationSuddenDropCompanyStatus { get; set; }
        public CommunicationSuddenDropIspCommTypeStatus CommunicationSuddenDropIspCommTypeStatus { get; set; }
    }
}
