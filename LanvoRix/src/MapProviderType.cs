using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  지도 공급자
/// </summary>
public enum MapProviderType
{
    /// <summary>
    ///  없음
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "없음", Description = "NONE", Prompt = "")] NONE = 0,
	/// <summary>
	///  내부 정의
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "기본", Description = "DEFAULT", Prompt = "")] DEFAULT = 1,
	/// <summary>
	///  구글
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "구글", Description = "GOOGLE", Prompt = "")] GOOGLE = 2,
	/// <summary>
	///  네이버
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "네이버", Description = "NAVER", Prompt = "")] NAVER = 3,
	/// <summary>
	///  브이월드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "VWORLD", Description = "VWORLD", Prompt = "")] VWORLD = 4,

} // end of enum MapProviderType
