/*
 * A SetResponseBaseDTO typed on CommCharge, with no members of its own.
 */
using EldaVio;

namespace PellaRen;

public class CommChargeSetResponseDTO : SetResponseBaseDTO<CommCharge>
{
    
}
