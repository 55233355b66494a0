/*
 * Lists every kind of search-condition group a screen can be built from, each tagged with a
 * DataAnnotations Display attribute. The Name is a short label, and the Description spells out the
 * controls the group holds. No member sets a value, so NONE is 0 and each later member is one more
 * than the member before it; YEAR, for instance, is 28. Inserting or reordering members therefore
 * shifts the integer of every member after that point. All members share GroupName "RELEASE".
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 조회조건 컨트롤 묶음 타입
/// </summary>
public enum QueryFilterGroupType
{
    /// <summary>
    /// NONE is 0, which is the value of default(QueryFilterGroupType), so an unassigned field of
    /// this type reads as NONE.
    /// </summary>
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
    NONE,

    /// <summary>
    /// A single date, as opposed to the begin/end pairs that follow.
    /// </summary>
    [Display(Name = "조회일", GroupName = "RELEASE", Prompt = "", Description = "DATETIME")]
    DATETIME,

    /// <summary>
    /// Members from here through DATETIME_BEGIN_END_WITH_REASON, values 2 to 27, all pair a start
    /// date with an end date. The suffix and the Description name the extra controls added beside
    /// the pair.
    /// </summary>
    [Display(Name = "시작/종료일", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커")]
    DATETIME_BEGIN_END,

    [Display(Name = "시작/종료일(최근일)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(최근일 포함)")]
    DATETIME_BEGIN_END_WITH_RECENT_DAYS,

    [Display(Name = "시작/종료일(최근주)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(최근주 포함)")]
    DATETIME_BEGIN_END_WITH_RECENT_WEEKS,

    [Display(Name = "시작/종료일(최근주/이상징후)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(최근주 및 이상 징후 포함)")]
    DATETIME_BEGIN_END_WITH_RECENT_WEEKS_AND_ABNORMAL_SIGN,

    [Display(Name = "시작/종료일(이상징후)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(이상 징후 포함)")]
    DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN,

    [Display(Name = "시작/종료일(반복주기)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(반복주기 포함)")]
    DATETIME_BEGIN_END_WITH_PERIOD,

    [Display(Name = "시작/종료일(수신율/검침율/통신율)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(수신율/검침율/통신율 포함)")]
    DATETIME_BEGIN_END_WITH_COMM_RATE,

    /// <summary>
    /// From here many members reuse the Name "조회조건", so a label built from Name alone cannot tell
    /// them apart; the Description and the member name can.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(기기상태경보/이상사용량/통신현황)")]
    DATETIME_BEGIN_END_WITH_GUMCHIM,

    /// <summary>
    /// Its Description adds a choice of which timestamp the range applies to and a before/after
    /// choice to the controls of the member above.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(수신/검침일시 구분/포함 이전/이후 구분 /기기상태경보/이상사용량/통신현황)")]
    DATETIME_BEGIN_END_WITH_GUMCHIM_BY_DATETIME_TYPE,

    [Display(Name = "시작/종료일(사업소 목록/검침원 목록)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(사업소 목록/검침원 목록 포함)")]
    DATETIME_BEGIN_END_WITH_DIVISION_AND_METERMAN,

    [Display(Name = "시작/종료일(현재 발생중)", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(현재 발생중 체크 포함)")]
    DATETIME_BEGIN_END_WITH_ON_GOING_SYMPTOMS,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일 데이트 피커(수용가번호, 수용가명, 알림수신번호, 전송결과 포함)")]
    DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI,

    /// <summary>
    /// Its Description speaks of a send period rather than a start/end date, though the member
    /// keeps the DATETIME_BEGIN_END prefix.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "전송기간 데이트 피커(AS업체 콤보, 알림수신번호, 전송결과 포함)")]
    DATETIME_BEGIN_END_WITH_AS_REQUEST_SNS_NOTI,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(조회기간/등록자/메모내용)")]
    DATETIME_BEGIN_END_WITH_REGISTER_MEMO,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(관리구분/등록기간/등록자/관리내용/처리결과)")]
    DATETIME_BEGIN_END_WITH_MAINTENANCE,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(관리구분/등록기간/등록자/민원내용/처리결과)")]
    DATETIME_BEGIN_END_WITH_CIVIL_COMPLAINT,

    /// <summary>
    /// Its Description matches those of DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_WORK and
    /// DATETIME_BEGIN_END_WITH_INSTALL_CHANGE_MANAGEMENT word for word, and all three share the
    /// Name too, so only the member itself separates them.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(시간기준구분/기간/등록항목구분/등록자/내용/처리결과)")]
    DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_AS,

    /// <summary>
    /// Its Description lists the same kinds of field as the request variants, but puts a result
    /// category ahead of the item category.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(시간기준구분/기간/처리결과구분/기준항목구분/등록자/내용)")]
    DATETIME_BEGIN_END_WITH_GRANT_MANAGEMENT_AS,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(시간기준구분/기간/등록항목구분/등록자/내용/처리결과)")]
    DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_WORK,

    /// <summary>
    /// This member, the next one and DATETIME_BEGIN_END_WITH_TAX_MONTH_USAGE_LINK_HISTORY carry
    /// identical Name and Description text. Once reduced to display text, only the member name or
    /// its value (21, 22 or 23) tells them apart.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일, 저장여부, (사업, 단말기업체)")]
    DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일, 저장여부, (사업, 단말기업체)")]
    DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD_ON_METER_UNIT,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일, 저장여부, (사업, 단말기업체)")]
    DATETIME_BEGIN_END_WITH_TAX_MONTH_USAGE_LINK_HISTORY,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일, 작업기간타입, 요청자,작업자")]
    DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(조회기간/요청자(소속)/파일명)")]
    DATETIME_BEGIN_END_WITH_USER_FILENAME,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(시간기준구분/기간/등록항목구분/등록자/내용/처리결과)")]
    DATETIME_BEGIN_END_WITH_INSTALL_CHANGE_MANAGEMENT,

    /// <summary>
    /// Last of the begin/end date family, with value 27.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "시작/종료일(조회기간/사유)")]
    DATETIME_BEGIN_END_WITH_REASON,

    /// <summary>
    /// Combo-box groups run from YEAR at 28 to YEAR_MONTH_BEGIN_END at 33. They pick a single year,
    /// month or day, or a begin/end year or month.
    /// </summary>
    [Display(Name = "조회년", GroupName = "RELEASE", Prompt = "", Description = "조회년 콤보박스")]
    YEAR,

    [Display(Name = "조회년/월", GroupName = "RELEASE", Prompt = "", Description = "조회년/월 콤보박스")]
    YEAR_MONTH,

    /// <summary>
    /// Shares its Description with YEAR_MONTH but shows the generic Name "조회조건" instead of "조회년/월".
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "조회년/월 콤보박스")]
    YEAR_MONTH_WITH_MONTHLY_COST,

    [Display(Name = "조회년/월/일", GroupName = "RELEASE", Prompt = "", Description = "조회년/월/일 콤보박스")]
    YEAR_MONTH_DAY,

    [Display(Name = "시작/종료 년", GroupName = "RELEASE", Prompt = "", Description = "시작/종료 년 콤보박스")]
    YEAR_BEGIN_END,

    [Display(Name = "시작/종료 년/월", GroupName = "RELEASE", Prompt = "", Description = "시작/종료 년/월 콤보박스")]
    YEAR_MONTH_BEGIN_END,

    /// <summary>
    /// The three KEYWORD members, values 34, 35 and 36, differ only in how many text boxes their
    /// Description states: one, two or three.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "키워드 텍스트박스 1개")]
    KEYWORD,
    
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "키워드 텍스트박스 2개")]
    KEYWORD_DOUBLE,

    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "키워드 텍스트박스 3개")]
    KEYWORD_TRIPPLE,

    /// <summary>
    /// Members named in Korean begin here at value 37 and run to the end of the enum.
    /// </summary>
    [Display(Name = "행정구역", GroupName = "RELEASE", Prompt = "", Description = "행정구역(법정동/행정동)")]
    행정구역,

    [Display(Name = "과금정보", GroupName = "RELEASE", Prompt = "", Description = "과금정보 지정")]
    과금정보,

    [Display(Name = "원격단말기정보", GroupName = "RELEASE", Prompt = "", Description = "원격단말기")]
    원격단말기,

    [Display(Name = "이상사용량", GroupName = "RELEASE", Prompt = "", Description = "이상사용량")]
    이상사용량,

    [Display(Name = "요청상태", GroupName = "RELEASE", Prompt = "", Description = "요청상태")]
    요청상태,

    [Display(Name = "요청관리", GroupName = "RELEASE", Prompt = "", Description = "요청관리")]
    요청관리,

    [Display(Name = "설치상태", GroupName = "RELEASE", Prompt = "", Description = "설치상태")]
    설치상태,

    [Display(Name = "공지사항", GroupName = "RELEASE", Prompt = "", Description = "공지사항")]
    공지사항,

    /// <summary>
    /// 수용가 and the eight 수용가정보_ members after it all show the Name "수용가정보"; only the parenthesised
    /// text in each Description differs.
    /// </summary>
    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보")]
    수용가,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(인천/자체)")]
    수용가정보_인천,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(부천/WIMS)")]
    수용가정보_부천,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(시흥/WIMS)")]
    수용가정보_시흥,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(고양/푸른물)")]
    수용가정보_고양,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(안성/푸른물)")]
    수용가정보_안성,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(구리/푸른물)")]
    수용가정보_구리,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(충주/푸른물)")]
    수용가정보_충주,

    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보(담양/새올행정)")]
    수용가정보_담양,

    /// <summary>
    /// 계량기 follows the same pattern: it and the eight 계량기정보_ members after it share the Name
    /// "계량기정보".
    /// </summary>
    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보")]
    계량기,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(인천/자체)")]
    계량기정보_인천,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(부천/WIMS)")]
    계량기정보_부천,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(시흥/WIMS)")]
    계량기정보_시흥,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(고양/푸른물)")]
    계량기정보_고양,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(안성/푸른물)")]
    계량기정보_안성,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(구리/푸른물)")]
    계량기정보_구리,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(충주/푸른물)")]
    계량기정보_충주,

    [Display(Name = "계량기정보", GroupName = "RELEASE", Prompt = "", Description = "계량기정보(담양/새올행정)")]
    계량기정보_담양,

    /// <summary>
    /// 설치상세정보 and its suffixed members also share one Name. This set has seven suffixed members and
    /// no _안성 entry.
    /// </summary>
    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보")]
    설치상세정보,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(인천/자체)")]
    설치상세정보_인천,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(부천/WIMS)")]
    설치상세정보_부천,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(시흥/WIMS)")]
    설치상세정보_시흥,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(고양/푸른물)")]
    설치상세정보_고양,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(구리/푸른물)")]
    설치상세정보_구리,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(충주/푸른물)")]
    설치상세정보_충주,

    [Display(Name = "설치상세정보", GroupName = "RELEASE", Prompt = "", Description = "설치상세정보(담양/새올행정)")]
    설치상세정보_담양,

    [Display(Name = "구간정보", GroupName = "RELEASE", Prompt = "", Description = "구간정보")]
    구간정보,

    [Display(Name = "사업별수용가등록관리", GroupName = "RELEASE", Prompt = "", Description = "사업별수용가등록관리")]
    사업별수용가등록관리,

    [Display(Name = "계량기상세", GroupName = "RELEASE", Prompt = "", Description = "계량기상세")]
    계량기상세,

    /// <summary>
    /// The two AS업체설정현황 members differ only by the suffix _단말기 or _계량기, which is mirrored in the
    /// parentheses of their Name and Description.
    /// </summary>
    [Display(Name = "AS업체설정현황(단말기)", GroupName = "RELEASE", Prompt = "", Description = "AS업체설정현황(단말기)")]
    AS업체설정현황_단말기,

    [Display(Name = "AS업체설정현황(계량기)", GroupName = "RELEASE", Prompt = "", Description = "AS업체설정현황(계량기)")]
    AS업체설정현황_계량기,

    [Display(Name = "사업관리업무게시판", GroupName = "RELEASE", Prompt = "", Description = "사업관리업무게시판")]
    사업관리업무게시판,

    [Display(Name = "작업진행트렌드화면", GroupName = "RELEASE", Prompt = "", Description = "작업진행트렌드화면")]
    작업진행트렌드화면,

    /// <summary>
    /// From here several Descriptions are slash-separated paths whose first part is absent from the
    /// Name, such as 설치관리/ in front of 교체목록일괄등록업로드이력.
    /// </summary>
    [Display(Name = "교체목록일괄등록업로드이력", GroupName = "RELEASE", Prompt = "", Description = "설치관리/교체목록일괄등록업로드이력")]
    교체목록일괄등록업로드이력,

    /// <summary>
    /// One of the few Korean-named members with the generic Name "조회조건"; its Description is a
    /// two-level path.
    /// </summary>
    [Display(Name = "조회조건", GroupName = "RELEASE", Prompt = "", Description = "검침관리종합정보/실시간검침조회")]
    검침관리종합정보_실시간검침조회,

    /// <summary>
    /// The member names replace each slash of the Display Name with an underscore, so
    /// 사업별수용가등록관리/신규등록/수용가별 becomes 사업별수용가등록관리_신규등록_수용가별.
    /// </summary>
    [Display(Name = "사업별수용가등록관리/신규등록/수용가별", GroupName = "RELEASE", Prompt = "", Description = "설치관리/사업별수용가등록관리/신규등록/수용가별")]
    사업별수용가등록관리_신규등록_수용가별,

    [Display(Name = "사업별수용가등록관리/신규등록/사업별", GroupName = "RELEASE", Prompt = "", Description = "설치관리/사업별수용가등록관리/신규등록/사업별")]
    사업별수용가등록관리_신규등록_사업별,

    [Display(Name = "사업별수용가등록관리/등록취소", GroupName = "RELEASE", Prompt = "", Description = "설치관리/사업별수용가등록관리/등록취소")]
    사업별수용가등록관리_등록취소,

    [Display(Name = "설치변경요청관리", GroupName = "RELEASE", Prompt = "", Description = "설치관리/설치변경요청관리")]
    설치변경요청관리,

    [Display(Name = "원격단말기 자산현황", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 자산현황")]
    원격단말기자산현황,

    [Display(Name = "원격단말기 등록현황", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 등록현황")]
    원격단말기등록현황,

    [Display(Name = "통신현황분석", GroupName = "RELEASE", Prompt = "", Description = "통신현황분석")]
    통신현황분석,

    [Display(Name = "경보감지대상관리", GroupName = "RELEASE", Prompt = "", Description = "경보감지대상관리")]
    경보감지대상관리,

    [Display(Name = "이상사용량감지예외관리", GroupName = "RELEASE", Prompt = "", Description = "이상사용량감지예외관리")]
    이상사용량감지예외관리,

    [Display(Name = "계량기반입반출관리", GroupName = "RELEASE", Prompt = "", Description = "계량기반입반출관리")]
    계량기반입반출관리,


    /// <summary>
    /// The 계량기작업등록관리 members mirror the 사업별수용가등록관리 trio above: two 신규등록 variants split into 수용가별
    /// and 사업별, plus a third entry ending in 작업취소 where that trio has 등록취소.
    /// </summary>
    [Display(Name = "계량기작업등록관리/신규등록/수용가별", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리/계량기작업등록관리/신규등록/수용가별")]
    계량기작업등록관리_신규등록_수용가별,

    [Display(Name = "계량기작업등록관리/신규등록/사업별", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리/계량기작업등록관리/신규등록/사업별")]
    계량기작업등록관리_신규등록_사업별,

    [Display(Name = "계량기작업등록관리/작업취소", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리/계량기작업등록관리/작업취소")]
    계량기작업등록관리_작업취소,

    /// <summary>
    /// Its Name places it under 계량기작업등록관리, while its Description path puts it directly under
    /// 계량기자산관리.
    /// </summary>
    [Display(Name = "계량기작업등록관리/계량기작업자별작업현황", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리/계량기작업자별작업현황")]
    계량기작업자별작업현황,
    

    [Display(Name = "유수율연계분석", GroupName = "RELEASE", Prompt = "", Description = "유수율연계분석")]
    유수율연계분석,

    /// <summary>
    /// The last three members form one set: the base 계량기수용가연결관리 and two suffixed members. The
    /// Description of each is tagged (임시수용가할당관리).
    /// </summary>
    [Display(Name = "계량기 수용가연결 관리", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리그룹/계량기 수용가연결 관리(임시수용가할당관리)")]
    계량기수용가연결관리,

    [Display(Name = "계량기 수용가연결", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리그룹/계량기 수용가연결(임시수용가할당관리)")]
    계량기수용가연결관리_수용가연결,

    [Display(Name = "계량기 수용가연결 이력", GroupName = "RELEASE", Prompt = "", Description = "계량기자산관리그룹/계량기 수용가연결 이력(임시수용가할당관리)")]
    계량기수용가연결관리_수용가연결이력,
}
