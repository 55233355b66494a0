/*
 * Direct meter data response typed with OnsiteGumchim records.
 */
using EldaVio;

namespace PellaRen
{
    public class DirectMeterGumchimDataResponseDTO : GetResponseBaseDTO<OnsiteGumchim>
    {
    }
}
