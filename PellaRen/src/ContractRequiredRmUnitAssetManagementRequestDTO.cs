/*
 * Adds a date window, four filter objects and five FilterStatusInfo lists to GetRequestBaseDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class ContractRequiredRmUnitAssetManagementRequestDTO : GetRequestBaseDTO
{
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }

    /// <summary>
    /// These four filter objects have no initializer and are null unless assigned. The lists below
    /// default to empty sequences instead.
    /// </summary>
    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterSectionInfo FilterSectionInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

    /// <summary>
    /// The same five list names appear on ContractRequiredRmUnitAssetManagementResponseDTO.
    /// </summary>
    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> CommChargeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> RemainingPeriodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> ProjectList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();


}
