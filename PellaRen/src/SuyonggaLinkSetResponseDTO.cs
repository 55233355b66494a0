/*
 * Single-item link set response typed over SuyonggaLink; no added members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaLinkSetResponseDTO : SetResponseSingleBaseDto<SuyonggaLink>
    {

    }
}
