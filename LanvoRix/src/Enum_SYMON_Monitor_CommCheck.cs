/*
 * Codes for meter non-operation history kinds and the sort order of customer work records, each
 * labelled through a Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 계량기 비정상이력 구분
    /// </summary>
    public enum NonOperationStatusType
    {
		[Display(Name = "계량기형식이상", GroupName = "RELEASE", Prompt = "", Description = "계량기형식이상(스마트류 외)")]
		계량기형식이상 = 0, 
		[Display(Name = "조정코드이상", GroupName = "RELEASE", Prompt = "", Description = "조정코드이상(폐전류)")]
		조정코드이상 = 1
	}

    /// <summary>
    /// 수용가 작업 내역 정렬조건
    /// </summary>
    public enum NonOperationOrderType
	{
		/// <summary>
		/// The sort keys are 0 to 2, and 없음 sits apart at 999, so the default value (0) sorts by
		/// 수용가번호 rather than meaning "no order".
		/// </summary>
		[Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
		수용가번호 = 0,
		[Display(Name = "계량기형식변경일", GroupName = "RELEASE", Prompt = "", Description = "계량기형식변경일")]
		계량기형식변경일 = 1,
		[Display(Name = "작업일", GroupName = "RELEASE", Prompt = "", Description = "작업일")]
		작업일 = 2,
		[Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
		없음 = 999
	}
}
