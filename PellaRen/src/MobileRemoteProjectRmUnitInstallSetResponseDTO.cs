/*
 * A SetResponseBaseDTO typed on bool, with no members of its own.
 */
using EldaVio;

namespace PellaRen;
public class MobileRemoteProjectRmUnitInstallSetResponseDTO : SetResponseBaseDTO<bool>
{
   

}
