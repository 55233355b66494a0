/*
 * Query parameters for listing change-job requests. It holds a request status, a date kind with a
 * range, a task type and a DML type, requester and reason text, and four optional filter objects.
 */
using System;
using System.Threading.Tasks;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ChangeJobReqListRequestDTO : GetRequestBaseDTO
{
    public ReqTaskStatus TaskStatus { get; set; }
    public ReqDateType ReqDateType { get; set; }
    /// <summary>
    /// Neither bound has an initializer, so an unset one arrives as DateTime.MinValue.
    /// </summary>
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public MeterTaskType TaskType { get; set; }
    public BoardDmlType BoardDmlType { get; set; }
    public string ReqUser { get; set; }
    public string ReqReason { get; set; }

    public FilterSectionInfo FilterSectionInfo { get; set; }
    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
}
