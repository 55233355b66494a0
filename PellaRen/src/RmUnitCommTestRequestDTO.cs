/*
 * Test request for one RmUnitKey, with RecentMinute set to 60 by default.
 */
using EldaVio;

namespace PellaRen;

public class RmUnitCommTestRequestDTO : GetRequestBaseDTO
{
    public string? RmUnitKey { get; set; }
    public int RecentMinute { get; set; } = 60;
}
