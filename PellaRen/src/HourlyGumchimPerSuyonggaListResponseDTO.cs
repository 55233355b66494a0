/*
 * Hourly list response per Suyongga, typed with HourlyGumchimData.
 */
using EldaVio;

namespace PellaRen
{
    public class HourlyGumchimPerSuyonggaListResponseDTO : GetResponseBaseDTO<HourlyGumchimData>
    {
    }
}
