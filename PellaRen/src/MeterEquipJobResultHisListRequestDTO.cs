/*
 * Query for equipment job result history: a date range, a name search and three status lists for
 * company, equipment and image output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class MeterEquipJobResultHisListRequestDTO : GetRequestBaseDTO
{
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public string SuyName { get; set; }
    /// <summary>
    /// Each of the three lists defaults to an empty sequence rather than null.
    /// </summary>
    public IEnumerable<FilterStatusInfo> MeterJobAsCompanyStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterJobEquipStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterJobImgOutStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();

}
