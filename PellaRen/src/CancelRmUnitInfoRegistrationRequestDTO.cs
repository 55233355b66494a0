/*
 * Adds one Reason string to a SetRequestBaseDTO typed on TargetInfo.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class CancelRmUnitInfoRegistrationRequestDTO : SetRequestBaseDTO<TargetInfo>
{
    public string Reason { get; set; }

}
