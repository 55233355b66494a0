/*
 * A query request that adds a FromDateTime to ToDateTime window, six FilterStatusInfo lists and
 * one FilterRmUnitInfo to GetRequestBaseDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class CanceledRmAssetManagementRequestDTO : GetRequestBaseDTO
{

    /// <summary>
    /// Not nullable, so an unset bound holds DateTime.MinValue rather than null.
    /// </summary>
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }

    /// <summary>
    /// Each list defaults to an empty sequence, so an unset one enumerates as empty rather than
    /// null.
    /// </summary>
    public IEnumerable<FilterStatusInfo> RecallStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> RecallDelayList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CancelReasonList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> RmExpireList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// No initializer, so this is null unless assigned.
    /// </summary>
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
}
