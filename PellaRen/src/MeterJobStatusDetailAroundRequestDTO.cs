/*
 * Request for meter jobs around a map point given by CenterX and CenterY. Project, work division,
 * work reason, assignment and status filters narrow the result.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDetailAroundRequestDTO : GetRequestBaseDTO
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

        /// <summary>
        /// 작업자에게 할당된 작업
        /// </summary>
        public bool IsAllocatedTask { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Coordinates are decimal, not double, as in the other map requests here.
        /// </summary>
        public decimal CenterX { get; set; }
        public decimal CenterY { get; set; }

        /// <summary>
        /// Empty by default, so an omitted status filter arrives as an empty sequence, not null.
        /// </summary>
        public IEnumerable<MobileStatusInfo<MeterStatus>> MeterStatusFilterList { get; set; } = Enumerable.Empty<MobileStatusInfo<MeterStatus>>();
    }
}
