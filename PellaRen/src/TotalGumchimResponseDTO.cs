/*
 * Total gumchim result carrying TotalGumchimData rows.
 */
using EldaVio;

namespace PellaRen
{
    public class TotalGumchimResponseDTO : GetResponseBaseDTO<TotalGumchimData>
    {
    }

}
