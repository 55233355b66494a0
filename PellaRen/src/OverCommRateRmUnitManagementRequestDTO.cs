/*
 * Adds four filter objects and five FilterStatusInfo lists to GetRequestBaseDTO, with no date
 * window.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class OverCommRateRmUnitManagementRequestDTO : GetRequestBaseDTO
{
    /// <summary>
    /// The four filter objects are null unless assigned, while the lists below start as empty
    /// sequences.
    /// </summary>
    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
    public FilterSectionInfo FilterSectionInfo { get; set; }
    public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
    public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

    /// <summary>
    /// These five names match the lists on OverCommRateRmUnitManagementResponseDTO.
    /// </summary>
    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> CommOverRateList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> CommStatusOverTimeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> ProjectList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

}
