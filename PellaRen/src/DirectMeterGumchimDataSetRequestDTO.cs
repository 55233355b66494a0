/*
 * Single-item save request built on SetRequestSingleBaseDto over OnsiteGumchim.
 */
using EldaVio;

namespace PellaRen
{
    public class DirectMeterGumchimDataSetRequestDTO : SetRequestSingleBaseDto<OnsiteGumchim>
    {
    }
}
