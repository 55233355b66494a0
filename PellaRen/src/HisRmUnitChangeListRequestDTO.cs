/*
 * Change history request keyed by a single RmUnitKey string.
 */
using EldaVio;

namespace PellaRen;

public class HisRmUnitChangeListRequestDTO : GetRequestBaseDTO
{
    public string? RmUnitKey { get; set; }
}
