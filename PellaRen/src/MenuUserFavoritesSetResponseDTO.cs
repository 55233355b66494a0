/*
 * Set response typed to MenuUserFavoritesMap, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class MenuUserFavoritesSetResponseDTO : SetResponseBaseDTO<MenuUserFavoritesMap>
    {
        public MenuUserFavoritesSetResponseDTO()
        {
        }
    }
}
