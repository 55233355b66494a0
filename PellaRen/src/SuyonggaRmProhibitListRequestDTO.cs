/*
 * List query with a date range, reason text and one FilterSuyonggaInfo filter object.
 */
using System;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class SuyonggaRmProhibitListRequestDTO : GetRequestBaseDTO
{
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public string Reason { get; set; }
    // 수용가 용 필터 - 수용가정보

    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
}
