/*
 * List request for AS boards, filtered by division, company, AS type code, AS status and work
 * type. It is ordered by OrderByType.등록일 unless set.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardListRequestDTO : GetRequestBaseDTO
    {
        public bool IsAllocatedTask { get; set; }

        public OrderByType OrderByType { get; set; } = OrderByType.등록일;

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public string AsTypeCode { get; set; }

        public AsStatus AsStatus { get; set; }

        public WorkType WorkType { get; set; }

        /// <summary>
        /// Has no initializer, so it is null unless the caller sets it.
        /// </summary>
        public MobileSearchFilter MobileSearchFilter { get; set; }
    }
}
