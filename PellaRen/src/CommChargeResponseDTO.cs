/*
 * Response carrying CommCharge items through GetResponseBaseDTO, with no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public  class CommChargeResponseDTO : GetResponseBaseDTO<CommCharge>
    {

    }
}
