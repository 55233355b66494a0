/*
 * Codes for time-band groupings: three-month bands and terminal operating-period bands. Their
 * Display attributes use the group name 없음 rather than RELEASE.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 우수 관리대상 기간 구분
    /// </summary>
    public enum PeriodCategory
    {
		/// <summary>
		/// Contiguous 0 to 3, one member per three-month band up to twelve months.
		/// </summary>
		[Display(Name = "만료,3개월 이내", GroupName = "없음", Prompt = "", Description = "만료,3개월 이내")]
		WithinThreeMonths = 0, 
		[Display(Name = "4~6개월", GroupName = "없음", Prompt = "", Description = "4~6개월")]
		FourToSixMonths = 1, 
		[Display(Name = "7~9개월", GroupName = "없음", Prompt = "", Description = "7~9개월")]
		SevenToNineMonths = 2, 
		[Display(Name = "10~12개월", GroupName = "없음", Prompt = "", Description = "10~12개월")]
		TenToTwelveMonths = 3
	}

    /// <summary>
    /// 계량기 운영기간 현황 현황 구분
    /// </summary>
    public enum OperatePeriodStatus
    {
		/// <summary>
		/// The Descriptions spell out the day boundaries of each band. 0 is the one-year band, so
		/// it is also the default value.
		/// </summary>
		[Display(Name = "1년이내", GroupName = "없음", Prompt = "", Description = "폐기처리일시 1년(365일까지)이내 단말기 수량")]
		WithinOneYear = 0,  
		[Display(Name = "2년 ~ 5년", GroupName = "없음", Prompt = "", Description = "폐기처리일시 2~5년(“1년+1일”~”6년-1일”)이내 단말기 수량")]
		TwoToFiveYears = 1,
		[Display(Name = "6년 ~ 8년", GroupName = "없음", Prompt = "", Description = "폐기처리일시 6~8년(“6년+1일~”9년-1일”)이내 단말기 수량")]
		SixToFEightYears = 2, 
        [Display(Name = "9년이상", GroupName = "없음", Prompt = "", Description = "폐기처리일시 9년(“9년+1일”이후)이상 단말기 수량")] 
		MoreThanNineYears =3
    }
}
