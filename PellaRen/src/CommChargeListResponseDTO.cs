/*
 * A GetResponseBaseDTO typed on CommChargeExtension, with no members of its own.
 */
using EldaVio;

namespace PellaRen;

public class CommChargeListResponseDTO : GetResponseBaseDTO<CommChargeExtension>
{

}
