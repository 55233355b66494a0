/*
 * Single-item set response over an int, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class UserChangePasswordSetResponseDTO : SetResponseSingleBaseDto<int>
    {
        public UserChangePasswordSetResponseDTO()
        {
        }
    }
}
