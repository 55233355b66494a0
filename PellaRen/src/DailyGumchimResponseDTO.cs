/*
 * Daily list response typed with DailyGumchimData; it adds no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class DailyGumchimResponseDTO : GetResponseBaseDTO<DailyGumchimData>
    {
    }
}
