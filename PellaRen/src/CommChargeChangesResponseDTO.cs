/*
 * A GetResponseBaseDTO typed on CommChargeChanges, with no members of its own.
 */
using EldaVio;

namespace PellaRen;

public class CommChargeChangesResponseDTO : GetResponseBaseDTO<CommChargeChanges>
{

}
