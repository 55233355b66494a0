using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

/// <summary>
/// Either the id and password pair or LoginToken may be filled; all three are nullable and none is
/// checked here.
/// </summary>
public class LoginRequestDTO
{
    public string? LoginId { get; set; }
    public string? LoginPw { get; set; }
    public string? LoginToken { get; set; }
}

public class LoginResponseDTO
{
    public UserInfo? UserInfo { get; set; }

    //User에 대한 메뉴정보
    public IEnumerable<MenuType?> FavoritesMenuList { get; set; } = Enumerable.Empty<MenuType?>();
    public IEnumerable<MenuType?> AllMenuList { get; set; } = Enumerable.Empty<MenuType?>();

    public IEnumerable<MenuTypeMobile?> MobileFavoritesMenuList { get; set; } = Enumerable.Empty<MenuTypeMobile?>();
    public IEnumerable<MenuTypeMobile?> MobileAllMenuList { get; set; } = Enumerable.Empty<MenuTypeMobile?>();

    //로그인 정보
    public string? LoginToken { get; set; } = null; //로그인 성공시 발행되는 토큰, 보통 세션토큰이랑 동일
    public string? LoginMessage { get; set; } = null; //로그인 관련 메시지(정상로그인일 경우엔 대부분 null로 넘어간다)
    /// <summary>
    /// Stays null until a login attempt sets a status, so null means no result rather than a
    /// particular status.
    /// </summary>
    public UserLoginStatus? UserLoginStatus { get; set; } = null;



}
