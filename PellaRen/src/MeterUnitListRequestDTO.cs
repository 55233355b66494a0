/*
 * Meter unit list request with no fields beyond GetRequestBaseDTO.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterUnitListRequestDTO : GetRequestBaseDTO
    {

    }
}
