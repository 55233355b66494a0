/*
 * Two option sets for data queries: a plain three-way selector for abnormal-usage lookups, and a
 * flags enum of comparison-group periods.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
	/// <summary>
	/// 자료발췌의 비정상적 데이터 사용량의 특별 조회 유형
	/// </summary>
	public enum QueryByAbnormalUsageExceptType
	{
		[Display(Name = "선택 다수 수용가", GroupName = "RELEASE", Prompt = "", Description = "선택다수수용가")]
		선택다수수용가 = 0,
		[Display(Name = "지정 수용가 개별", GroupName = "RELEASE", Prompt = "", Description = "지정수용가개별")]
		지정수용가개별 = 1,
		[Display(Name = "조건 대상 개별", GroupName = "RELEASE", Prompt = "", Description = "조건대상개별")]
		조건대상개별 = 2
	}

	/// <summary>
	/// 관련 분석 요청 조건 타입
	/// </summary>
	[Flags]
	public enum QueryFilterDateTimeWithPeriod
	{
		/// <summary>
		/// The values 1, 3 and 7 are cumulative masks: 비교군2주기 (3) contains the bit of 비교군1주기, and
		/// 비교군3주기 (7) contains both. HasFlag(비교군1주기) is therefore true for all three members.
		/// </summary>
		[Display(Name = "비교군1주기", GroupName = "RELEASE", Prompt = "", Description = "비교군1주기")]
		비교군1주기 = 1, 
		[Display(Name = "비교군2주기", GroupName = "RELEASE", Prompt = "", Description = "비교군2주기")]
		비교군2주기 = 3, 
		[Display(Name = "비교군3주기", GroupName = "RELEASE", Prompt = "", Description = "비교군3주기")]
		비교군3주기 = 7,
	}
}
