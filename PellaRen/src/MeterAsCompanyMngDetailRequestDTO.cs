/*
 * Query for the company-management detail view. It holds an install filter, an all-search flag and
 * eight FilterStatusInfo lists, one for each grouping such as meter type, division or company.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class MeterAsCompanyMngDetailRequestDTO : GetRequestBaseDTO
{
    public FilterMeterInstallInfo FilterMeterInstallInfo { get; set; }
    /// <summary>
    /// Plain bool with no initializer, so it is false unless the caller sets it.
    /// </summary>
    public bool IsAllSearch { get; set; }
    /// <summary>
    /// Each of the eight lists starts as an empty sequence, so a request built in code can
    /// enumerate any of them without a null check. The response type carries lists with matching
    /// names, except that its two local-government lists are named BLocGovStatusList and
    /// LocGovStatusList.
    /// </summary>
    public IEnumerable<FilterStatusInfo> JoJungStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterGuStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterAsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> BLocGovCodeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> LocGovCodeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> DivisionStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> AsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
