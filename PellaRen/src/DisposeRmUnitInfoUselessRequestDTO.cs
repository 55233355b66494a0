/*
 * Adds one Reason string to SetRequestBaseDTO<TargetInfo> and nothing else.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class DisposeRmUnitInfoUselessRequestDTO : SetRequestBaseDTO<TargetInfo>
{
    public string Reason { get; set; }

}
