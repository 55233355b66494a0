/*
 * Request for CommCharge data that adds no fields beyond GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class CommChargeRequestDTO : GetRequestBaseDTO
    {

    }
}
