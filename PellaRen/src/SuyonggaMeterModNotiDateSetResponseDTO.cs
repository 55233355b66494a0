/*
 * Set response typed with SuyonggaMeterModNotiDateCell, the same item type as its request.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaMeterModNotiDateSetResponseDTO : SetResponseBaseDTO<SuyonggaMeterModNotiDateCell>
    {
    }
}
