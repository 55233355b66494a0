/*
 * Single-item set request over an int that adds a UserChangePassword string, null by default.
 */
using EldaVio;

namespace PellaRen
{
    public class UserChangePasswordSetRequestDTO : SetRequestSingleBaseDto<int>
    {
        public string UserChangePassword { get; set; }
        public UserChangePasswordSetRequestDTO()
        {
        }
    }
}
