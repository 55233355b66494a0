/*
 * Hourly list response typed with HourlyGumchimData; it adds no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class HourlyGumchimResponseDTO : GetResponseBaseDTO<HourlyGumchimData>
    {
    }
}
