/*
 * Response carrying UserInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class UserListResponseDTO : GetResponseBaseDTO<UserInfo>
    {
    }
}
