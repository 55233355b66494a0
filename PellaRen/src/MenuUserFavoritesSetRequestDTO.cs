/*
 * Set request carrying MenuUserFavoritesMap items through the EldaVio base, with nothing added.
 */
namespace PellaRen
{
    public class MenuUserFavoritesSetRequestDTO : EldaVio.SetRequestBaseDTO<MenuUserFavoritesMap>
    {
        public MenuUserFavoritesSetRequestDTO()
        {
        }
    }
}
