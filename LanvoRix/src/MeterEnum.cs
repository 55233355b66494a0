/*
 * Declares the meter-related enums for size classes, durability buckets, job states and upload
 * validation. Most members carry Display attributes in GroupName RELEASE, and their Name can
 * differ from the identifier, so ToString and the attribute give different text. Several enums add
 * a member valued 999 with no Display attribute, set apart from the regular values. In most of
 * them 0 is a real choice, so default(T) yields that member rather than an empty selection.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;
/// <summary>
/// LanvoRix.MeterGuBigType
/// </summary>
#region 대구경
public enum MeterGuBigType
{
    [Display(Name = "소구경", GroupName = "RELEASE", Prompt = "", Description = "소구경")]
    소구경 = 0,
    [Display(Name = "대구경", GroupName = "RELEASE", Prompt = "", Description = "대구경")]
    대구경 = 1,
    /// <summary>
    /// 전체 has no Display attribute, so a reflection lookup finds no DisplayAttribute for this
    /// member; default(MeterGuBigType) is 소구경 (0), not this value.
    /// </summary>
    전체 = 999
}
public enum MeterGuBigDivision
{
    USAGE_TYPE = 0,
    DB_TYPE = 1
}
#endregion



#region 내용연수
/// <summary>
/// EXCEED covers valid year-months up to yesterday, then values 1 to 8 each add one more year, so
/// value N spans N−1 to N years ahead of today; a month 2.5 years out falls in BETWEEN_2TO3 (3).
/// Values 9 to 98 are unused and UNDEFINED is 99.
/// </summary>
public enum MeterDurability
{
    [Display(Name = "초과사용", GroupName = "RELEASE", Prompt = "", Description = "초과사용: 유효년월이 Min~어제")]
    EXCEED = 0,         //0:초과사용: 유효년월이 Min~어제
    [Display(Name = "1년 미만", GroupName = "RELEASE", Prompt = "", Description = "1년 미만: 유효년월이 오늘 기준, 1년 이내")]
    UNDER_1YEAR = 1,    //1:1년 미만: 유효년월이 오늘 기준, 1년 이내
    [Display(Name = "1~2년 미만", GroupName = "RELEASE", Prompt = "", Description = "1~2년 미만: 유효년월이 오늘 기준, 1년 후~2년 이내")]
    BETWEEN_1TO2 = 2,   //2:1~2년 미만: 유효년월이 오늘 기준, 1년 후~2년 이내
    [Display(Name = "2~3년 미만", GroupName = "RELEASE", Prompt = "", Description = "1~2년 미만: 유효년월이 오늘 기준, 2년 후~3년 이내")]
    BETWEEN_2TO3 = 3,   //3:2~3년 미만: 유효년월이 오늘 기준, 2년 후~3년 이내
    [Display(Name = "3~4년 미만", GroupName = "RELEASE", Prompt = "", Description = "3~4년 미만: 유효년월이 오늘 기준, 3년 후~4년 이내")]
    BETWEEN_3TO4 = 4,   //4:3~4년 미만: 유효년월이 오늘 기준, 3년 후~4년 이내
    [Display(Name = "4~5년 미만", GroupName = "RELEASE", Prompt = "", Description = "4~5년 미만: 유효년월이 오늘 기준, 4년 후~5년 이내")]
    BETWEEN_4TO5 = 5,   //5:4~5년 미만: 유효년월이 오늘 기준, 4년 후~5년 이내
    [Display(Name = "5~6년 미만", GroupName = "RELEASE", Prompt = "", Description = "5~6년 미만: 유효년월이 오늘 기준, 5년 후~6년 이내")]
    BETWEEN_5TO6 = 6,   //6:5~6년 미만: 유효년월이 오늘 기준, 5년 후~6년 이내
    [Display(Name = "6~7년 미만", GroupName = "RELEASE", Prompt = "", Description = "6~7년 미만: 유효년월이 오늘 기준, 6년 후~7년 이내")]
    BETWEEN_6TO7 = 7,   //7:6~7년 미만: 유효년월이 오늘 기준, 6년 후~7년 이내
    [Display(Name = "7~8년 미만", GroupName = "RELEASE", Prompt = "", Description = "7~8년 미만: 유효년월이 오늘 기준, 7년 후~8년 이내")]
    BETWEEN_7TO8 = 8,   //8:7~8년 미만: 유효년월이 오늘 기준, 7년 후~8년 이내
    [Display(Name = "알수없음", GroupName = "RELEASE", Prompt = "", Description = "알수없음")]
    UNDEFINED = 99      //99:알수없음
};

/// <summary>
/// The day ranges are contiguous over whole days (up to 3, 4–7, 8–15, then 16 and beyond), so each
/// day count matches exactly one of 0–3; 999 has no Display attribute.
/// </summary>
public enum MeterJobResultNotSyncPeriod
{
    [Display(Name = "3일이내", GroupName = "RELEASE", Prompt = "", Description = "3일이내")]
    DAY3_WITHIN = 0,
    [Display(Name = "4~7일", GroupName = "RELEASE", Prompt = "", Description = "4~7일")]
    DAY4_7 = 1,
    [Display(Name = "8~15일", GroupName = "RELEASE", Prompt = "", Description = "8~15일")]
    DAY8_15 = 2,
    [Display(Name = "16일이상", GroupName = "RELEASE", Prompt = "", Description = "16일이상")]
    DAY16_MORE = 3,
    전체 = 999
}

/// <summary>
/// Values run 0 to 4 with no gaps and no member for an unset state, so
/// default(MeterRemnantDurability) is UNDER_1YEAR.
/// </summary>
public enum MeterRemnantDurability
{
    [Display(Name = "1년 미만", GroupName = "RELEASE", Prompt = "", Description = "1년 미만")]
    UNDER_1YEAR = 0,
    [Display(Name = "1~2년 미만", GroupName = "RELEASE", Prompt = "", Description = "1~2년 미만")]
    BETWEEN_1TO2 = 1,
    [Display(Name = "3~4년 미만", GroupName = "RELEASE", Prompt = "", Description = "3~4년 미만")]
    BETWEEN_3TO4 = 2,
    [Display(Name = "5~6년 미만", GroupName = "RELEASE", Prompt = "", Description = "5~6년 미만")]
    BETWEEN_5TO6 = 3,
    [Display(Name = "7년 이상", GroupName = "RELEASE", Prompt = "", Description = "7년 이상")]
    OVER_7YEAR = 4,
}

/// <summary>
/// Values run 0 to 7 in declared order; some Display Names contain spaces that the identifiers
/// omit, as with 계량기 형식 for 계량기형식.
/// </summary>
public enum MeterRemainingDurabilityItem
{
    [Display(Name = "블록", GroupName = "RELEASE", Prompt = "", Description = "소블록, 소소블록 단위")]
    블록 = 0,
    [Display(Name = "구경", GroupName = "RELEASE", Prompt = "", Description = "계량기 구경")]
    구경 = 1,
    [Display(Name = "계량기 형식", GroupName = "RELEASE", Prompt = "", Description = "계량기 형식(습식, 스마트)")]
    계량기형식 = 2,
    [Display(Name = "조정코드", GroupName = "RELEASE", Prompt = "", Description = "조정코드")]
    조정코드 = 3,
    [Display(Name = "업종", GroupName = "RELEASE", Prompt = "", Description = "업종")]
    업종 = 4,
    [Display(Name = "검침원", GroupName = "RELEASE", Prompt = "", Description = "검침원")]
    검침원 = 5,
    [Display(Name = "사업소", GroupName = "RELEASE", Prompt = "", Description = "사업소")]
    사업소 = 6,
    [Display(Name = "미설정기사", GroupName = "RELEASE", Prompt = "", Description = "미설정 기사")]
    T_미설정기사 = 7,
}

#endregion


#region 공용작업 팝업 - 단위자산
public enum MeterUnitAssetType
{
    [Display(Name = "반입처리", GroupName = "RELEASE", Prompt = "", Description = "반입")]
    반입 = 0,
    [Display(Name = "반출처리", GroupName = "RELEASE", Prompt = "", Description = "반출")]
    반출 = 1,
    전체 = 999
}
#endregion




#region 유형
/// <summary>
/// Numbering starts at 11 and skips 16, so casting 16, or any value outside 11–21 other than 999,
/// gives an unnamed value that Enum.IsDefined rejects; none of these members carries a Display
/// attribute.
/// </summary>
public enum MeterItemType
{
    적산유량 = 11,
    순시유량 = 12,
    공급량 = 13,
    관압 = 14,
    유속 = 15,
    PH = 17,
    DO = 18,
    EC = 19,
    탁도 = 20,
    염소 = 21,
    불명 = 999
}
#endregion


#region 계량기 작업

/// <summary>
/// The identifier 할당 is shown as 작업대기 through its Display Name, so ToString and the attribute give
/// different text; 전체 uses 999 with a dashed Name.
/// </summary>
public enum MeterStatus
{
    [Display(Name = "작업대기", GroupName = "RELEASE", Prompt = "", Description = "작업대기")]
    할당 = 0,
    [Display(Name = "작업불가", GroupName = "RELEASE", Prompt = "", Description = "작업불가")]
    작업불가 = 1,
    [Display(Name = "작업완료", GroupName = "RELEASE", Prompt = "", Description = "작업완료")]
    완료 = 2,
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    전체 = 999
}

public enum MeterKindTag
{
    [Display(Name = "Unknown", GroupName = "RELEASE", Prompt = "", Description = "Unknown")]
    NONE = 0,
    [Display(Name = "공용", GroupName = "RELEASE", Prompt = "", Description = "공용")]
    공용 = 1,
    [Display(Name = "호별", GroupName = "RELEASE", Prompt = "", Description = "호별")]
    호별 = 2,
    [Display(Name = "원", GroupName = "RELEASE", Prompt = "", Description = "원")]
    원 = 3,
    [Display(Name = "보", GroupName = "RELEASE", Prompt = "", Description = "보")]
    보 = 4,
    [Display(Name = "독립", GroupName = "RELEASE", Prompt = "", Description = "독립")]
    독립 = 5,
    [Display(Name = "일반", GroupName = "RELEASE", Prompt = "", Description = "일반")]
    일반 = 6,
}

/// <summary>
/// 신설 is declared after 전체, but Enum.GetValues sorts by value, giving 0–4, then 신설 (100), then 전체
/// (999).
/// </summary>
public enum MeterJobType
{
    [Display(Name = "폐전", GroupName = "RELEASE", Prompt = "", Description = "폐전")]
    폐전 = 0,
    [Display(Name = "유효(교체)", GroupName = "RELEASE", Prompt = "", Description = "유효교체")]
    유효교체 = 1,
    [Display(Name = "동파(교체)", GroupName = "RELEASE", Prompt = "", Description = "동파교체")]
    동파교체 = 2,
    [Display(Name = "고장(교체)", GroupName = "RELEASE", Prompt = "", Description = "고장교체")]
    고장교체 = 3,
    [Display(Name = "기타(교체)", GroupName = "RELEASE", Prompt = "", Description = "기타교체")]
    기타교체 = 4,
    전체 = 999,
    [Display(Name = "신설", GroupName = "RELEASE", Prompt = "", Description = "신설")]
    신설 = 100,
}

/// <summary>
/// Here 작업불가 is 0 and 완료 is 1, while MeterStatus numbers the same names 1 and 2, so casting an
/// integer from one enum to the other lands on a different state.
/// </summary>
public enum MeterJobResultType
{
    [Display(Name = "작업불가", GroupName = "RELEASE", Prompt = "", Description = "작업불가")]
    작업불가 = 0,
    [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
    완료 = 1,
}

/// <summary>
/// Values are 0, 129, 1 and 11 in declared order; Enum.GetValues returns NONE, 계량기관리_교체설치,
/// 계량기관리_폐전작업, 계량기관리_신규설치 because it sorts by value.
/// </summary>
public enum MeterJobMngType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
    NONE = 0,
  
    [Display(Name = "신설", GroupName = "RELEASE", Prompt = "", Description = "신설")]
    계량기관리_신규설치 = 129,
    [Display(Name = "교체", GroupName = "RELEASE", Prompt = "", Description = "교체")]
    계량기관리_교체설치 = 1,
    [Display(Name = "폐전", GroupName = "RELEASE", Prompt = "", Description = "폐전")]
    계량기관리_폐전작업 = 11,
}

/// <summary>
/// NONE is −1, so default(MeterTaskType) is 교체등록 (0), not NONE. Enum.GetValues orders by the
/// unsigned bit pattern, so −1 (0xFFFFFFFF) comes after 일괄등록 (3) rather than first.
/// </summary>
public enum MeterTaskType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
    NONE = -1,

    [Display(Name = "교체등록", GroupName = "RELEASE", Prompt = "", Description = "교체등록")]
    교체등록 = 0,
    [Display(Name = "작업이전", GroupName = "RELEASE", Prompt = "", Description = "작업이전")]
    작업이전 = 1,
    [Display(Name = "작업취소", GroupName = "RELEASE", Prompt = "", Description = "작업취소")]
    작업취소 = 2,
    [Display(Name = "일괄등록", GroupName = "RELEASE", Prompt = "", Description = "일괄등록")]
    일괄등록 = 3,
}

public enum MeterJobResultApplyRequest
{
    [Display(Name = "반영요청 자료출력 미완료", GroupName = "RELEASE", Prompt = "", Description = "출력 미완료")]
    반영요청_자료출력_미완료 = 0, //당일조회는 기존자료포함으로(완료 항목 삭제시간 연장)
    [Display(Name = "반영요청 자료출력 완료", GroupName = "RELEASE", Prompt = "", Description = "출력완료")]
    반영요청_자료출력_완료 = 1,
}
#endregion


#region  계량기 정보변경
/// <summary>
/// The members are numbered implicitly as 0 and 1 in declared order, so inserting a member before
/// 정보변경저장 shifts its value.
/// </summary>
public enum MeterInstallMngSaveType
{
    작업정보저장,
    정보변경저장,
}

public enum MeterModNotiType
{
    [Display(Name = "요금", GroupName = "RELEASE", Prompt = "", Description = "요금")]
    요금 = 0,
    [Display(Name = "공간", GroupName = "RELEASE", Prompt = "", Description = "공간")]
    공간 = 1,
}
#endregion


#region 계량기교체

/// <summary>
/// NONE (0) is the default, so a status field never assigned reads as NONE; the other five values
/// are set explicitly from 1 to 5.
/// </summary>
public enum MeterChangeUploadValidStatus
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = 0,

    [Display(Name = "중복목록", GroupName = "RELEASE", Prompt = "", Description = "중복목록")]
    중복목록 = 1, //리스트에서 중복된 데이터임을 표시

    [Display(Name = "비대상", GroupName = "RELEASE", Prompt = "", Description = "비대상")]
    비대상 = 2, //REF_BON 참조 검색시 데이터가 없음을 표시

    [Display(Name = "조정코드오류", GroupName = "RELEASE", Prompt = "", Description = "조정코드오류")]
    조정코드오류 = 3, //조정코드가 맞지 않음을 표시

    [Display(Name = "기타오류", GroupName = "RELEASE", Prompt = "", Description = "기타오류")]
    기타오류 = 4, //기타오류를 표시

    [Display(Name = "확인성공", GroupName = "RELEASE", Prompt = "", Description = "확인성공")]
    확인성공 = 5, //전자식이랑 계량기제조번호 재확인시 제조번호 불일치인경우 표시

}
#endregion
