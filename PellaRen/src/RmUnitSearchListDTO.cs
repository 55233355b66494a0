/*
 * Searches RmUnit entries by a search type and a value, returning TargetInfo items.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class RmUnitSearchListRequestDTO : GetRequestBaseDTO
{
    public RmUnitSearchType RmUnitSearchType { get; set; }
    public string? RmUnitSearchValue { get; set; }
}

public class RmUnitSearchListResponseDTO : GetResponseBaseDTO<TargetInfo?>
{
}
