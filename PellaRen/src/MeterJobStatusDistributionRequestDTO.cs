/*
 * Request for the meter job status distribution of one project and company mapping. It is narrowed
 * by work division, work reason, assignment and a single MeterStatus.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDistributionRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 공사코드
        /// </summary>
        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }

        /// <summary>
        /// 작업구분
        /// </summary>
        public string WorkDivisionCode { get; set; }

        /// <summary>
        /// 작업사유
        /// </summary>
        public string WorkReasonCode { get; set; }

        public bool IsAllocatedTask { get; set; }

        /// <summary>
        /// One status value, unlike the filter lists carried by the other meter job requests.
        /// </summary>
        public MeterStatus MeterStatus { get; set; }
    }
}
