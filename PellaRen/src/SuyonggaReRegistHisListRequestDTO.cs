using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 수용가 재조사 업데이트 조회 리스트 Request
    /// </summary>
    public class SuyonggaReRegistHisListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 조회 FromDateTime
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 조회 ToDateTime
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// 대상 검색 필터타입
        /// 기본은 미지정(사용안함)
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.미지정;

        /// <summary>
        /// 대상 ID들
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// 검색처리타입
        /// </summary>
        public ReqDateType ReqDateType { get; set; } = ReqDateType.요청일;

        /// <summary>
        /// 출력 대상 상태
        /// </summary>
        public DataOutStatus DataOutStatus { get; set; }

        /// <summary>
        /// 승인 상태
        /// </summary>
        public ApprovalStatus ApprovalStatus { get; set; }

        /// <summary>
        /// 등록자 명칭
        /// </summary>
        public string RegisterName { get; set; }

        /// <summary>
        /// 수용가 정보
        /// </summary>
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }

        /// <summary>
        /// 계량기 정보
        /// </summary>
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }

        /// <summary>
        /// 요금 정보
        /// </summary>
        public FilterChargingInfo FilterChargingInfo { get; set; }
    }
}
