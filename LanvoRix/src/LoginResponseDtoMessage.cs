/*
 * Holds the login reply: a token and a message that default to empty, plus nullable user info,
 * login status, and desktop and mobile favorite and full menu lists.
 */
namespace LanvoRix
{
    public class LoginResponseDtoMessage
    {
        public string LoginToken { get; set; } = "";
        public string LoginMessage { get; set; } = "";

        public UserItemInfo? UserInfo { get; set; }

        public UserLoginStatusInfo? UserLoginStatus { get; set; }

        public IEnumerable<MenuType>? FavoritesMenuList { get; set; }
        public IEnumerable<MenuType>? AllMenuList { get; set; }

        public IEnumerable<MenuTypeMobile>? FavoritesMenuByMobileList { get; set; }
        public IEnumerable<MenuTypeMobile>? AllMenuByMobileList { get; set; }
    }
}
