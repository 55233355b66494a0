/*
 * Single-item save response that pairs with the request and is typed with OnsiteGumchim.
 */
using EldaVio;

namespace PellaRen
{
    public class DirectMeterGumchimDataSetResponseDTO : SetResponseSingleBaseDto<OnsiteGumchim>
    {
    }
}
