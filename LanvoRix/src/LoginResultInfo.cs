/*
 * Holds a login outcome with the same user, status and menu fields as the login response, plus the
 * login ID. Every member is nullable and unset by default.
 */
namespace LanvoRix
{
    public class LoginResultInfo
    {
        public LoginResultInfo()
        {
            
        }

        public string? LoginId { get; set; }
        public string? LoginToken { get; set; }
        public string? LoginMessage { get; set; }

        public UserItemInfo? UserInfo { get;  set; }

        public UserLoginStatusInfo? UserLoginStatus { get; set; }

        public IEnumerable<MenuType>? FavoritesMenuList { get; set; }
        public IEnumerable<MenuType>? AllMenuList { get; set; }

        public IEnumerable<MenuTypeMobile>? FavoritesMenuByMobileList { get; set; }
        public IEnumerable<MenuTypeMobile>? AllMenuByMobileList { get; set; }

        public override string ToString()
        {
            // The token prints as "****" when present and as empty otherwise, so its value never
            // appears in this string.
            return $"LoginId: {LoginId} / LoginToken: {(string.IsNullOrEmpty(LoginToken) ? "" : "****")} / LoginMessage: {LoginMessage} / AllMenuList: {AllMenuList}";
        }
    }
}
