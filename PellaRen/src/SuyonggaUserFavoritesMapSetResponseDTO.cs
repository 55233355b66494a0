/*
 * Set response typed with SuyonggaUserFavoritesMap, the same item type as its request.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesMapSetResponseDTO : SetResponseBaseDTO<SuyonggaUserFavoritesMap>
    {
    }
}
