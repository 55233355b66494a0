/*
 * Response carrying SuyonggaUserFavoritesMap items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesMapListResponseDTO : GetResponseBaseDTO<SuyonggaUserFavoritesMap>
    {
    }
}
