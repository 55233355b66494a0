/*
 * Result of worker registration; it adds nothing to the base response.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobRegistWorkersSetResponseDTO: SetResponseBaseDTO<string>
    {
    }
}
