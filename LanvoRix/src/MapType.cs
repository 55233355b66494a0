using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  지도 종류
/// </summary>
public enum MapType
{
	/// <summary>
	///  없음
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "없음", Description = "NONE", Prompt = "")] NONE = 0,
	/// <summary>
	///  기본
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "기본", Description = "NORMAL", Prompt = "")] NORMAL = 1,
	/// <summary>
	///  위성
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "위성", Description = "SATELLITE", Prompt = "")] SATELLITE = 2,
	/// <summary>
	///  흑백
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "흑백", Description = "BLACK_WHITE", Prompt = "")] BLACK_WHITE = 3,
	/// <summary>
	///  회색
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "회색", Description = "GRAY", Prompt = "")] GRAY = 4,
	/// <summary>
	///  테마
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "테마지도", Description = "THEME", Prompt = "")] THEME = 5,
	/// <summary>
	///  3D
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "3D지도", Description = "MAP3D", Prompt = "")] MAP3D = 6,

} // end of enum MapType
