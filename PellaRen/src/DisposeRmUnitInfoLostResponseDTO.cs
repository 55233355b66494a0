/*
 * An empty subclass of SetResponseBaseDTO<TargetInfo>; it inherits all of its members.
 */
using EldaVio;

namespace PellaRen;

public class DisposeRmUnitInfoLostResponseDTO : SetResponseBaseDTO<TargetInfo>
{

}
