/*
 * Result of worker de-registration; it adds nothing to the base response.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobDeRegistWorkersSetResponseDTO: SetResponseBaseDTO<string>
    {
    }
}
