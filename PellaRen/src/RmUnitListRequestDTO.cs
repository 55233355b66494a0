/*
 * Rm unit list request with no fields beyond GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class RmUnitListRequestDTO : GetRequestBaseDTO
    {

    }
}
