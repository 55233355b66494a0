/*
 * Response carrying MenuGroupInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class MenuGroupResponseDTO : GetResponseBaseDTO<MenuGroupInfo>
    {
    }
}
