/*
 * Report query made of a date range plus ReqDateType, which defaults to 처리일 as in the list
 * request.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    public class MeterJobFreezingHisReportRequestDTO
    {//이력집계보고 Request
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public ReqDateType ReqDateType { get; set; } = ReqDateType.처리일;
    }
}
