using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  로그인 상태 코드
/// </summary>
public enum LoginStatusCode
{
    미정의 = 0,
    로그인 = 1,
    로그아웃 = 2,

    /// <summary>
    /// Failure codes start at 11, apart from the session states 0 to 2.
    /// </summary>
    전문오류 = 11,
    ID오류 = 12,
    비밀번호오류 = 13,
    미사용처리 = 14,
    유효기간만료 = 15,
    잠김 = 16,
    미허용매체 = 17,
    미허용번호 = 18,
    세션만료 = 19,
    인증토큰오류 = 20,
    권한오류 = 21

} // end of enum LoginStatusCode
