/*
 * Query for one company's maintenance history. It filters by company id, date range, result,
 * registering user, note text, a list of maintenance types and four filter objects.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

public class MaintenanceCompanyAsHistoryRequestDTO : GetRequestBaseDTO
{
    public int CompanyId { get; set; }
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public MngRst MngRst { get; set; }
    public string RegistUser { get; set; }
    public string MngNote { get; set; }
    /// <summary>
    /// Defaults to an empty sequence, so it is not null on a new instance.
    /// </summary>
    public IEnumerable<MngType> MngTypeList { get; set; } = Enumerable.Empty<MngType>();
    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    public FilterChargingInfo FilterChargingInfo { get; set; }
}
