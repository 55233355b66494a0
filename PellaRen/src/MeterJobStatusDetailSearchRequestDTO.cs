/*
 * Request for searching meter jobs. It has the same project, work and search filters as the full
 * list request, plus RegistDateTime and RecentDays, and a default order of OrderByType.등록일.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDetailSearchRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 공사코드
        /// </summary>
        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }

        public bool IsAllocatedTask { get; set; }

        /// <summary>
        /// Defaults to false when omitted.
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
        /// A plain DateTime with no initializer, so when unset it holds DateTime.MinValue.
        /// </summary>
        public DateTime RegistDateTime { get; set; }

        /// <summary>
        /// Zero unless set, since int defaults to 0.
        /// </summary>
        public int RecentDays { get; set; }

        /// <summary>
        /// Empty sequence by default instead of null.
        /// </summary>
        public IEnumerable<MobileStatusInfo<MeterStatus>> MeterStatusFilterList { get; set; } = Enumerable.Empty<MobileStatusInfo<MeterStatus>>();

        public OrderByType OrderByType { get; set; } = OrderByType.등록일;
    }
}
