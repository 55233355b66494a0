/*
 * Single-item DeLink response typed over SuyonggaLink; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaDeLinkSetResponseDTO : SetResponseSingleBaseDto<SuyonggaLink>
    {

    }
}
