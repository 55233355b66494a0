using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Full service-board list filter, including the per-company and reply status filter lists.
/// </summary>
public class AsBoardListRequestDTO : GetRequestBaseDTO
{
    // 로그인한 회사 기준인지 공급자 기준인지
    public TargetFilterType TargetFilterType { get; set; }

    // =======================
    // 검색
    // =======================
    // 접수 일자 검색 (요청/처리/완료)
    public AsReqDateType AsReqDateType { get; set; }
    /// <summary>
    /// From and to bound the date chosen by AsReqDateType; an unset DateTime is DateTime.MinValue.
    /// </summary>
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }

    // 상태 관련
    public AsStatus AsStatus { get; set; }
    public string? AsTypeCode { get; set; }
    public BoardDmlType BoardDmlType { get; set; }
    /// <summary>
    /// Defaults to empty, so the filter collections are never null unless a caller assigns null.
    /// </summary>
    public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

    // 요청
    public string? ReqUser { get; set; }
    public string? ReqContent { get; set; }

    // ======================================
    // 수용가 정보 
    // =======================================

    /// <summary>
    /// 수용가 Filter 조건 
    /// </summary>
    public FilterSuyonggaInfo? FilterSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 Filter 조건 
    /// </summary>
    public FilterMeterUnitInfo? FilterMeterUnitInfo { get; set; }

    /// <summary>
    /// 단말기 Filter 조건 
    /// </summary>
    public FilterRmUnitInfo? FilterRmUnitInfo { get; set; }

    /// <summary>
    /// 충전기 Filter 조건 
    /// </summary>
    public FilterChargingInfo? FilterChargingInfo { get; set; }

    /// <summary>
    /// 회사별 Status 리스트
    /// </summary>
    public IEnumerable<CompanyFilterStatusInfo> CompanyFilterStatusList { get; set; } = Enumerable.Empty<CompanyFilterStatusInfo>();

    /// <summary>
    /// 요청 사유
    /// </summary>
    public IEnumerable<FilterStatusInfo> ReplyReasonFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 처리 구분
    /// </summary>
    public IEnumerable<FilterStatusInfo> ReplyProcessFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 완료 기간
    /// </summary>
    public IEnumerable<FilterStatusInfo> CompletePeriodFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

}
