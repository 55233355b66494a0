/*
 * Response carrying SuyonggaUserFavoritesGroup items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaUserFavoritesGroupListResponseDTO : GetResponseBaseDTO<SuyonggaUserFavoritesGroup>
    {
    }
}
