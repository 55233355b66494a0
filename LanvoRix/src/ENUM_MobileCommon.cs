/*
 * Named integer codes for protocols, products, project kinds, sort keys, print status, task names,
 * period choices and quarters, most tagged with a Display attribute whose Name and Description
 * give the label text. Each enum is a standalone value set: no member of one refers to another.
 * Several enums reserve 999 as an "all" or catch-all entry, far above their ordinary codes, and
 * several pin explicit numbers. Those numbers are what integer casts produce, so changing one
 * changes what any stored or exchanged integer maps to.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// The codes are not contiguous (13, 17, 20, 22, 23, 24, 27, 30, 31, 41, 51, 61), so a new
    /// protocol needs its own explicit number. Casting an unlisted integer such as 14 still yields
    /// a ProtocolType value, just not a named one.
    /// </summary>
    public enum ProtocolType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
		[Display(Name = "레오테크 LoRa", GroupName = "RELEASE", Prompt = "", Description = "레오테크 LoRa(인천 LoRa - (1차) 레오테크)")]
		레오테크_LoRa = 13,
		[Display(Name = "유솔 NB-IoT", GroupName = "RELEASE", Prompt = "", Description = "유솔 NB-IoT()")]
		유솔_NBIoT = 17,
		[Display(Name = "영아이티 영상검침", GroupName = "RELEASE", Prompt = "", Description = "영아이티 영상검침(인천 영상검침 - (1차) 영아이티)")]
		영아이티_영상검침 = 20,
		[Display(Name = "프리스타일 자체", GroupName = "RELEASE", Prompt = "", Description = "프리스타일 자체")]
		프리스타일_자체 = 22,
		[Display(Name = "검침일시보정 v1.5", GroupName = "RELEASE", Prompt = "", Description = "검침일시보정 v1.5")]
		검침일시보정_v1_5 = 23,
		[Display(Name = "레오테크 암호화 v1.5", GroupName = "RELEASE", Prompt = "", Description = "레오테크 암호화 v1.5")]
		레오테크_암호화_v1_5 = 24,
		[Display(Name = "서울시표준 v1.1", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.1")]
		서울시표준_v1_1 = 27,
        [Display(Name = "서울시표준 v1.4", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.4(서울시표준_v1_4_NBIoT)")]
        서울시표준_v1_4 = 30,
        [Display(Name = "서울시표준 v1.5", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.5(서울시표준_v1_5_NBIoT_온도확장,서울시표준_v1_5_LoRa,서울시표준_v1_5_NBIoT)")]
        서울시표준_v1_5 = 31,
        [Display(Name = "서울시표준 v1.6", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.6()")]
        서울시표준_v1_6 = 41,
        [Display(Name = "서울시표준 v1.7", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.7()")]
        서울시표준_v1_7 = 51,
        [Display(Name = "서울시표준 v1.8", GroupName = "RELEASE", Prompt = "", Description = "서울시표준 v1.8()")]
        서울시표준_v1_8 = 61,
        /// <summary>
        /// 999 sits well clear of the protocol codes, so it cannot collide with a protocol added in
        /// the gaps below it.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999
    }

    /// <summary>
    /// Besides the per-product codes 1 and 2, three aggregate entries sit at 700, 800 and 999.
    /// </summary>
    public enum ProductCode
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
        [Display(Name = "스마트미터링", GroupName = "RELEASE", Prompt = "", Description = "스마트미터링시스템")]
        스마트_미터링_시스템 = 1,
        [Display(Name = "스마트유지관리", GroupName = "RELEASE", Prompt = "", Description = "스마트유지관리시스템")]
        스마트_유지관리_시스템 = 2,
        [Display(Name = "전체(자사 솔루션)", GroupName = "RELEASE", Prompt = "", Description = "전체(자사 솔루션)")]
        IN_ALL = 700,
        [Display(Name = "전체(외주 솔루션/프로젝트)", GroupName = "RELEASE", Prompt = "", Description = "전체(외주 솔루션/프로젝트)")]
        OUT_ALL = 800,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999
    }

    /// <summary>
    /// The four real kinds occupy 0 to 3, so default(ProjectType) is 원격단말_신규 rather than an empty
    /// choice. 전체 at 999 is the only aggregate.
    /// </summary>
    public enum ProjectType
    {
        [Display(Name = "원격단말 신규", GroupName = "RELEASE", Prompt = "", Description = "원격단말 신규")]
        원격단말_신규 = 0,
        [Display(Name = "원격단말 유지보수", GroupName = "RELEASE", Prompt = "", Description = "원격단말 유지보수")]
        원격단말_유지보수 = 1,
        [Display(Name = "계량기 신규", GroupName = "RELEASE", Prompt = "", Description = "계량기 신규")]
        계량기_신규 = 2,
        [Display(Name = "계량기 유지보수", GroupName = "RELEASE", Prompt = "", Description = "계량기 유지보수")]
        계량기_유지보수 = 3,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999,
    }

    public enum MstType
    {
        /// <summary>
        /// The Display Name and Description differ here (수기등록 versus 직접입력), so a label read from
        /// Name does not match one read from Description.
        /// </summary>
        [Display(Name = "수기등록", GroupName = "RELEASE", Prompt = "", Description = "직접입력")]
        직접입력 = 0,
        [Display(Name = "자동등록", GroupName = "RELEASE", Prompt = "", Description = "연계입력")]
        연계입력 = 1,
    }

    public enum OrderByType
    {
        /// <summary>
        /// Only NONE is pinned. The rest number themselves upward, so 등록일=1, 수정일=2, 수용가관리번호=3,
        /// 수용가번호=4, 수용가명=5. Inserting a member mid-list shifts every later value.
        /// </summary>
        NONE = 0,
        등록일, 수정일, 수용가관리번호, 수용가번호, 수용가명
    }

    public enum PrintStatus
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,
        [Display(Name = "미완료", GroupName = "RELEASE", Prompt = "", Description = "미완료")]
        미완료 = 0,
        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
        완료 = 1,
    }

    /// <summary>
    /// 송수신 테스트용 메뉴얼 태스크 카테고리
    /// </summary>
    public enum MonthlyTaskName
    {
        /// <summary>
        /// Without explicit numbers these are 0 and 1, making SetMonthlyCommCharge the default
        /// value.
        /// </summary>
        SetMonthlyCommCharge, 
        SetMonthlyRmUnitInfo,
    }

    /// <summary>
    /// 조회기간 타입
    /// </summary>
    public enum PeriodType
    {
        /// <summary>
        /// Only 기준일 is pinned to 0. The rest follow as 1 to 4, so reordering these lines renumbers
        /// them.
        /// </summary>
        기준일 = 0,
        기준월,
        연별,
        월별,
        일별,
    }

	/// <summary>
	/// 조회기간 타입
	/// </summary>
	public enum PeriodTypeQM
	{
		[Display(Name = "분기", GroupName = "RELEASE", Prompt = "", Description = "분기")]
		분기 = 0,
		[Display(Name = "월", GroupName = "RELEASE", Prompt = "", Description = "월")]
		월 = 1,
	}

	/// <summary>
	/// 분기 타입(1분기부터 시작)
	/// </summary>
	public enum QuarterType
	{
		/// <summary>
		/// Numbering starts at 1, so (QuarterType)3 is Q3. default(QuarterType), which is 0,
		/// matches no member.
		/// </summary>
		[Display(Name = "1분기", GroupName = "RELEASE", Prompt = "", Description = "1분기()")]
		Q1 = 1,
		[Display(Name = "2분기", GroupName = "RELEASE", Prompt = "", Description = "2분기()")]
		Q2 = 2,
		[Display(Name = "3분기", GroupName = "RELEASE", Prompt = "", Description = "3분기()")]
		Q3 = 3,
		[Display(Name = "4분기", GroupName = "RELEASE", Prompt = "", Description = "4분기()")]
		Q4 = 4,
	}
}
