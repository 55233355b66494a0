/*
 * Set request carrying SuyonggaUserFavoritesGroup items, with no extra fields.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesGroupSetRequestDTO : SetRequestBaseDTO<SuyonggaUserFavoritesGroup>
    {

    }
}
