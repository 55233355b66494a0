/*
 * Single-item link set request typed over SuyonggaLink; no added members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaLinkSetRequestDTO : SetRequestSingleBaseDto<SuyonggaLink>
    {

    }
}
