/*
 * Set response typed with SuyonggaUserFavoritesGroup, the same item type as its request.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesGroupSetResponseDTO : SetResponseBaseDTO<SuyonggaUserFavoritesGroup>
    {
    }
}
