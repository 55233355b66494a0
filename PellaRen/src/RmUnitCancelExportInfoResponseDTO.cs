/*
 * A GetResponseBaseDTO typed on RmUnitCancelExportInfoExtension, adding no members.
 */
using EldaVio;

namespace PellaRen;

public class RmUnitCancelExportInfoResponseDTO : GetResponseBaseDTO<RmUnitCancelExportInfoExtension>
{

}
