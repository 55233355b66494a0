using System;
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Job history query; meter status defaults to Exchange and order to newest first.
    /// </summary>
    public class MeterJobHistoryRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 광역시도 Id (관리권역)
        /// </summary>
        public int DivisionId { get; set; }

        /// <summary>
        /// 지자체 아이디 (관리권역)
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 최근 n일 이력
        /// </summary>
        public int RecentDays { get; set; }

        /// <summary>
        /// TaskWork의 DivisionCode
        /// </summary>
        public string WorkDivisionCode { get; set; }

        /// <summary>
        /// TaskWork의 WorkReasonCode
        /// </summary>
        public string WorkReasonCode { get; set; }

        /// <summary>
        /// 작업내역 계량기 상태
        /// </summary>
        public MeterStatus MeterStatus { get; set; } = MeterStatus.완료;

        /// <summary>
        /// 작업내역 정렬 타입
        /// </summary>
        public OrderByType OrderByType { get; set; } = OrderByType.수정일;

        /// <summary>
        /// 작업내역 기준 시간 (몇일 기준)
        /// </summary>
        public DateTime BaseDateTime { get; set; } = DateTime.Now;


        /// <summary>
        /// 작업 Task여부
        /// </summary>
        public bool IsAllocatedTask { get; set; }

        /// <summary>
        /// Search filter has no default and may be null.
        /// </summary>
        public MobileSearchFilter SearchFilter { get; set; }
    }
}
