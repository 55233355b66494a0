using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  최근 검침일시 or 최근 수신일시
/// </summary>
public enum LastDateTimeType
{
	/// <summary>
	///  최종 수신일시
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "최종 수신일시", Description = "최종 수신일시", Prompt = "")] LastReceiveDateTime = 0,
	/// <summary>
	///  최종 검침일시
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "최종 검침일시", Description = "최종 검침일시", Prompt = "")] LastMeteringDateTime = 1,

} // end of enum LastDateTimeType
