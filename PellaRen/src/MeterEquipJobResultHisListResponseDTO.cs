/*
 * List response of HisSuyonggaImgOutExtension items that also returns three status lists named
 * like the request's.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class MeterEquipJobResultHisListResponseDTO : GetResponseBaseDTO<HisSuyonggaImgOutExtension>
{
    /// <summary>
    /// The lists are empty by default, so any list left unfilled is not null on a new response.
    /// </summary>
    public IEnumerable<FilterStatusInfo> MeterJobAsCompanyStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterJobEquipStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterJobImgOutStatusList { get; set; }
        = Enumerable.Empty<FilterStatusInfo>();
}
