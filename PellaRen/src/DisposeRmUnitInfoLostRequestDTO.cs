/*
 * Adds a single Reason string to a SetRequestBaseDTO whose type argument is TargetInfo.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class DisposeRmUnitInfoLostRequestDTO : SetRequestBaseDTO<TargetInfo>
{
    public string Reason { get; set; }

}
