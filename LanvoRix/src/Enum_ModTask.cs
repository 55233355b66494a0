/*
 * Integer codes for server task results, mobile recency windows, mobile search modes, mobile use
 * levels and over/under options, most labelled through a Display attribute. Several enums here
 * describe overlapping ideas with different numbering. For example, the terminal search codes
 * differ between MobileRmUnitSearchType and MobileSearchType, and 초과/미만 differ between
 * OverUnderResult and OverUnderType. Values must therefore be converted by meaning or name, not by
 * integer cast.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// AmrServer 작업 타이틀
    /// </summary>
    public enum MngTypeResult
	{
		/// <summary>
		/// NONE=0 is the default. Codes 1 to 6 are terminal results and 7 to 13 are meter results,
		/// split by the blank line below.
		/// </summary>
		[Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
		NONE = 0, 
		[Display(Name = "원격단말기 신규설치(설치완료)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 신규설치(설치완료)")]
		원격단말기_신규설치_설치완료 = 1,
		[Display(Name = "원격단말기 신규설치(설치보류)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 신규설치(설치보류)")]
		원격단말기_신규설치_설치보류 = 2,
		[Display(Name = "원격단말기 교체설치(설치완료)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 교체설치(설치완료)")]
		원격단말기_교체설치_설치완료 = 3,
		[Display(Name = "원격단말기 교체설치(설치보류)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 교체설치(설치보류)")]
		원격단말기_교체설치_설치보류 = 4,
		[Display(Name = "원격단말기 설치취소", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 설치취소")]
		원격단말기_설치취소 = 5,
		[Display(Name = "원격단말기 정보변경", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 정보변경")]
		원격단말기_정보변경 = 6,

		[Display(Name = "계량기 신규설치(설치완료)", GroupName = "RELEASE", Prompt = "", Description = "계량기 신규설치(설치완료)")]
		계량기_신규설치_설치완료 = 7,
		[Display(Name = "계량기 신규설치(설치보류)", GroupName = "RELEASE", Prompt = "", Description = "계량기 신규설치(설치보류)")]
		계량기_신규설치_설치보류 = 8,
		[Display(Name = "계량기 교체설치(설치완료)", GroupName = "RELEASE", Prompt = "", Description = "계량기 교체설치(설치완료)")]
		계량기_교체설치_설치완료 = 9,
		[Display(Name = "계량기 교체설치(설치보류)", GroupName = "RELEASE", Prompt = "", Description = "계량기 교체설치(설치보류)")]
		계량기_교체설치_설치보류 = 10,
		[Display(Name = "계량기 폐전(작업불가)", GroupName = "RELEASE", Prompt = "", Description = "계량기 폐전(작업불가)")]
		계량기_폐전_작업불가 = 11,
		[Display(Name = "계량기 폐전(완료)", GroupName = "RELEASE", Prompt = "", Description = "계량기 폐전(완료)")]
		계량기_폐전_완료 = 12,
		[Display(Name = "계량기 정보변경", GroupName = "RELEASE", Prompt = "", Description = "계량기 정보변경")]
		계량기_정보변경 = 13
	}

	/// <summary>
	/// 모바일 데이터 최신 일자 설정
	/// </summary>
	public enum MobileRecentDays
    {
		/// <summary>
		/// The two recency members equal their day counts (3 and 7), so the integer value can serve
		/// directly as the number of days. 지정일 is 0.
		/// </summary>
		[Display(Name = "지정일", GroupName = "RELEASE", Prompt = "", Description = "지정일")]
		지정일 = 0,
        [Display(Name = "최근 3일", GroupName = "RELEASE", Prompt = "", Description = "최근 3일")]
		RECENT_DAY3 = 3,
		[Display(Name = "최근 7일", GroupName = "RELEASE", Prompt = "", Description = "최근 7일")]
		RECENT_DAY7 = 7
    }

	/// <summary>
	/// 모바일 원격단말 정보 검색 타입
	/// </summary>
	public enum MobileRmUnitSearchType
    {
		/// <summary>
		/// Numbering starts at 1, so default(MobileRmUnitSearchType), which is 0, is unnamed.
		/// </summary>
		[Display(Name = "UUID/IMEI", GroupName = "RELEASE", Prompt = "", Description = "UUID/IMEI")]
		UUID_IMEI = 1,
        [Display(Name = "SerialNo", GroupName = "RELEASE", Prompt = "", Description = "SerialNo")]
		SERIAL_NO = 2,
        [Display(Name = "단말기 QR코드", GroupName = "RELEASE", Prompt = "", Description = "단말기 QR코드(UUID/IMEI)")]
		QR = 3,
        [Display(Name = "단말기 NFC 통신", GroupName = "RELEASE", Prompt = "", Description = "단말기 NFC 통신(UUID/IMEI)")]
		NFC = 4
    }

	/// <summary>
	/// 모바일 수용가 검색 타입
	/// </summary>
	public enum MobileSearchType
    {
		/// <summary>
		/// Codes 6 to 9 cover the same terminal searches as MobileRmUnitSearchType 1 to 4, offset
		/// by 5. (MobileSearchType)MobileRmUnitSearchType.QR gives SUYONGGA_ADDRESS (3), not
		/// RM_UNIT_QR (8).
		/// </summary>
		[Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
		SUYONGGA_NO = 1, 
        [Display(Name = "수용가명", GroupName = "RELEASE", Prompt = "", Description = "수용가명")]
		SUYONGGA_NAME = 2,
		[Display(Name = "주소", GroupName = "RELEASE", Prompt = "", Description = "주소")]
		SUYONGGA_ADDRESS = 3, 
        [Display(Name = "계량기번호", GroupName = "RELEASE", Prompt = "", Description = "계량기번호")]
		METER_SERIAL_NO = 4, 
        [Display(Name = "계량기QR코드", GroupName = "RELEASE", Prompt = "", Description = "계량기QR코드")]
		METER_UNIT_QR = 5, 
        [Display(Name = "단말기 UUID/IMEI", GroupName = "RELEASE", Prompt = "", Description = "단말기 UUID/IMEI")]
		UUID_IMEI = 6, 
        [Display(Name = "단말기 SerialNo", GroupName = "RELEASE", Prompt = "", Description = "단말기 SerialNo")]
		RM_UNIT_SERIAL_NO = 7, 
        [Display(Name = "단말기 QR코드", GroupName = "RELEASE", Prompt = "", Description = "단말기 QR코드(UUID/IMEI)")]
		RM_UNIT_QR = 8, 
        [Display(Name = "단말기 NFC 통신", GroupName = "RELEASE", Prompt = "", Description = "단말기 NFC 통신(UUID/IMEI)")]
		RM_UNIT_NFC = 9
    }

	/// <summary>
	/// 모바일 수용가(QR/NFC가 해당) 검색 타입
	/// </summary>
	public enum MobileSuyonggaSearchType
    {
		/// <summary>
		/// The order is swapped compared with MobileSearchType: METER_SERIAL_NO is 1 here but 4
		/// there, and SUYONGGA_NO is 2 here but 1 there.
		/// </summary>
		[Display(Name = "계량기번호", GroupName = "RELEASE", Prompt = "", Description = "계량기번호")]
		METER_SERIAL_NO = 1,
		[Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호/관리번호")]
		SUYONGGA_NO = 2,
	}

	/// <summary>
	/// 모바일 사용 타입
	/// </summary>
	public enum MobileUseType
	{
		/// <summary>
		/// Plain codes without Display attributes. NOT_USE=0 is the default.
		/// </summary>
		NOT_USE = 0,
		USER_TYPE1 = 1,
		USER_TYPE2 = 2
    }

	/// <summary>
	/// 실시간 명령 옵션 오류코드 유형(u4_Set_AccessedServer)
	/// </summary>
	public enum OverUnderResult
	{
		/// <summary>
		/// 해당없음 takes 0 here, pushing 초과 to 1 and 미만 to 2.
		/// </summary>
		[Display(Name = "해당없음", GroupName = "RELEASE", Prompt = "", Description = "해당없음")]
		해당없음 = 0, 
		[Display(Name = "초과", GroupName = "RELEASE", Prompt = "", Description = "초과")]
		초과 = 1, 
		[Display(Name = "미만", GroupName = "RELEASE", Prompt = "", Description = "미만")]
		미만 = 2
	}

	/// <summary>
	/// 실시간 명령 옵션 처리 유형(u4_Set_AccessedServer)
	/// </summary>
	public enum OverUnderType
	{
		/// <summary>
		/// Here 초과 is 0, so (OverUnderResult)OverUnderType.초과 gives 해당없음, and 미만 (1) casts to 초과.
		/// </summary>
		[Display(Name = "초과", GroupName = "RELEASE", Prompt = "", Description = "초과")]
		초과 = 0, 
		[Display(Name = "미만", GroupName = "RELEASE", Prompt = "", Description = "미만")]
		미만 = 1
	}
}
