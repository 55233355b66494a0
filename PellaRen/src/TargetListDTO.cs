/*
 * Lists TargetInfo items for a project and company map, narrowed by a search type, a search value
 * and CityCode.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class TargetListRequestDTO : GetRequestBaseDTO
{
    public int ProjectId { get; set; }
    public int ProjectCompanyMapId { get; set; }
    public SuyonggaSearchType SuyonggaSearchType { get; set; }
    public string? SuyonggaSearchValue { get; set; }
    public string? CityCode { get; set; }

}

public class TargetListResponseDTO : GetResponseBaseDTO<TargetInfo?>
{
}
