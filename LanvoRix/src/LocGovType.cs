using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  시군구코드, 행정동코드, 법정동코드
/// </summary>
public enum LocGovType
{
	/// <summary>
	///  시군구코드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "시군구코드", Description = "시군구코드", Prompt = "")] 시군구코드 = 0,
	/// <summary>
	///  행정동코드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "행정동코드", Description = "행정동코드", Prompt = "")] 행정동코드 = 1,
	/// <summary>
	///  법정동코드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "법정동코드", Description = "법정동코드", Prompt = "")] 법정동코드 = 2,
    /// <summary>
	///  전체
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "전체", Description = "전체", Prompt = "")] 전체 = 999,

} // end of enum LocGovType
