/*
 * Single-item DeLink request typed over SuyonggaLink; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaDeLinkSetRequestDTO : SetRequestSingleBaseDto<SuyonggaLink>
    {

    }
}
