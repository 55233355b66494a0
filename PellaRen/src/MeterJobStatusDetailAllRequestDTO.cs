/*
 * Request for the full meter job status list of one project and company mapping. Results are
 * filtered by work division, work reason, assignment, search filter and meter status, and sorted
 * by OrderByType.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDetailAllRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 공사코드
        /// </summary>
        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }

        public bool IsAllocatedTask { get; set; }

        /// <summary>
        /// Defaults to false, so requests that omit it leave this option off.
        /// </summary>
        public bool IsContainProjectNotRegist { get; set; } = false;


        /// <summary>
        /// 작업구분
        /// </summary>
        public string WorkDivisionCode { get; set; }

        /// <summary>
        /// 작업사유
        /// </summary>
        public string WorkReasonCode { get; set; }

        /// <summary>
        /// 검색
        /// </summary>
        public MobileSearchFilter SearchFilter { get; set; }

        /// <summary>
        /// Empty by default rather than null, so an omitted status filter still arrives as an
        /// enumerable sequence.
        /// </summary>
        public IEnumerable<MobileStatusInfo<MeterStatus>> MeterStatusFilterList { get; set; } = Enumerable.Empty<MobileStatusInfo<MeterStatus>>();

        /// <summary>
        /// Defaults to OrderByType.등록일 when the caller does not choose an order.
        /// </summary>
        public OrderByType OrderByType { get; set; } = OrderByType.등록일;
    }
}
