/*
 * Real-time list response typed with RealTimeGumchimData; it adds no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class RealTimeGumchimResponseDTO : GetResponseBaseDTO<RealTimeGumchimData>
    {
    }
}
