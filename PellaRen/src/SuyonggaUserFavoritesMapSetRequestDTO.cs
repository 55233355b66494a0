/*
 * Set request carrying SuyonggaUserFavoritesMap items, with no extra fields.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesMapSetRequestDTO : SetRequestBaseDTO<SuyonggaUserFavoritesMap>
    {

    }
}
