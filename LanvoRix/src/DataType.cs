/*
 * Declares the integer code sets used for readings, devices, columns, dates and queries, each
 * member pinned to an explicit number so reordering or inserting members never changes an existing
 * value. Several enums attach DataAnnotations Display attributes whose Name, GroupName, Prompt and
 * Description hold label text, section headings and guidance strings per member. Receive status
 * detail codes are banded by tens under their parent DataReceiveStatus. Alarm codes are banded by
 * hundreds into meter and terminal ranges. Some enums reserve 999 for an all or unknown entry and
 * -1 for none.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// There is no unknown member, so 0 (통신시간) is also the default value of an unset field of this
    /// type.
    /// </summary>
    public enum DataTimeType
    {
        통신시간 = 0,
        수신시간 = 1,
        검침시간 = 2,
        기준시간 = 3,
    }
    /// <summary>
    /// 불명 at 999 leaves 4 through 998 free for further revision sources without renumbering
    /// anything.
    /// </summary>
    public enum DataRevisionStatus
    {
        무보정 = 0,
        이전검침보정 = 1,
        수기보정 = 2,
        외부연동 = 3,
        불명 = 999,
    }
    /// <summary>
    /// Each Display Name repeats the member name, so a label read from the attribute equals the
    /// identifier text. Values 1 and 2 are the parent statuses named in the DataReceiveStatusDetail
    /// summaries.
    /// </summary>
    public enum DataReceiveStatus
    {
        [Display(Name = "정상수신", GroupName = "RELEASE", Prompt = "", Description = "정상수신")]
        정상수신 = 0,
        [Display(Name = "결측치", GroupName = "RELEASE", Prompt = "", Description = "결측치")]
        결측치 = 1,
        [Display(Name = "이상치", GroupName = "RELEASE", Prompt = "", Description = "이상치")]
        이상치 = 2,
        [Display(Name = "불명", GroupName = "RELEASE", Prompt = "", Description = "불명")]
        불명 = 999,
    }
    /// <summary>
    /// Detail codes are banded by tens: 10–14 sit under status 1 and 20–23 under status 2, so
    /// integer division by 10 gives the parent for those bands, e.g. 23 / 10 = 2 (이상치). Codes 0, 1
    /// and 999 lie outside the bands, and their parent cannot be derived this way.
    /// </summary>
    public enum DataReceiveStatusDetail
    {
        /// <summary>
        /// 정상
        /// </summary>
        정상 = 0,
        /// <summary>
        /// 고정값 여부 확인 불가
        /// </summary>
        고정값여부확인불가 = 1,
        /// <summary>
        /// 데이터 없음 ( DataReceiveStatus = 1 )
        /// </summary>
        데이터없음 = 10,
        /// <summary>
        /// 수신데이터 파싱실패 ( DataReceiveStatus = 1 )
        /// </summary>
        수신데이터_파싱실패 = 11,
        /// <summary>
        /// 수신데이터 검침시각오류 ( DataReceiveStatus = 1 )
        /// </summary>
        수신데이터_검침시각오류 = 12,
        /// <summary>
        /// MD 검침실패( DataReceiveStatus = 1 )
        /// </summary>
        MD검침실패 = 13,
        /// <summary>
        /// NULL 검침 ( DataReceiveStatus = 1 )
        /// </summary>
        NULL검침 = 14,
        /// <summary>
        /// 검침값 이상 ( DataReceiveStatus = 2 )
        /// </summary>
        검침값_이상 = 20,
        /// <summary>
        /// 검침값 고정 ( DataReceiveStatus = 2 )
        /// </summary>
        검침값_고정 = 21,
        /// <summary>
        /// 검침값 제로 ( DataReceiveStatus = 2 )
        /// </summary>
        검침값_제로 = 22,
        /// <summary>
        /// 검침값 역류 ( DataReceiveStatus = 2 )
        /// </summary>
        검침값_역류 = 23,
        /// <summary>
        /// 불명
        /// </summary>
        불명 = 999,
    }
    /// <summary>
    /// 지표 Data 형식
    /// : 상위에서 하위로 갈수록 자세한 정보
    /// </summary>
    public enum DataLayerType
    {
        /// <summary>
        /// NONE = 0 is the default value, so an unset layer field reads as no layer.
        /// </summary>
        NONE = 0,
        기준지침 = 1,
        전일사용량 = 2,
        월과금량 = 3,
        월과금지침 = 4,
        구경 = 5,
        업종 = 6,
        내용연수 = 7,

        /// <summary>
        /// Values 8–11 continue from 7 without a gap. Because every value is explicit, a new member
        /// here needs a free number rather than a shift of the others.
        /// </summary>
        전일수신상태 = 8,
        전일최종RSSI = 9,    // 통신사가 KT 인 경우만 지원함을 기억할것.
        전일최종RSRP = 10,   // 통신사가 SK/LG 인 경우만 지원함을 기억할것.
        전일최종배터리경고 = 11,

        통신사통신방식 = 12, // 상세 지표 없음 : 전체건수/건수별 통신사(LR,NB,LTE/B,LTE/W)/건수별 통신방식(LR,NB,LTE/B,LTE/W)
        원격단말기제조사 = 13,

        운영현황 = 14, // 일/주/월별 : 스케줄 편성(00) 뷰의 요일별 집계
        /// <summary>
        /// 구축현황 breaks the sequence with 99 and is declared before 15. Enum.GetValues returns
        /// members sorted by value, so it lists 미구축수용가 before 구축현황 regardless of declaration order.
        /// </summary>
        구축현황 = 99, // 구축건수
        미구축수용가 = 15, // 전체 검침구역 수용가 중 원격단말기가 설치(맵Activate) 되지 못한 수용가
    }
    /// <summary>
    /// Members only name a statement kind. The restrictions written beside them are not enforced by
    /// the enum and must be kept by whatever builds the statement.
    /// </summary>
    public enum DbQueryType
    {
        // WHERE 절 포함가능
        SELECT = 0,

        INSERT = 1,
        // hstDevice 에 대한 사용금지
        UPDATE = 2,

        // 고객은 INSERT 를 REPLACE 로 변경하는 옵션, 그외 테이블은 사용금지
        INSERT_OR_REPLACE = 3,

        // WHERE 절 포함가능 ( 고객 사업 구군 2 is NULL 인 경우)
        DELETE = 4,

        // WHERE 절 포함가능 ( 고객 사업 구군 2 is NULL 인 경우) _월별 완전 초기화력 적용할 때 사용
        DELETE_ALL = 5,

        // 지정 테이블 신규 생성
        CREATE_TABLE = 6,
        // 지정 테이블 삭제
        DROP_TABLE = 7,
    }
    /// <summary>
    /// Values are ordinal positions, not lengths. For 1–5 the value equals the number of weeks, and
    /// for 6–18 the number of months is value − 5, e.g. MONTH_13 = 18 → 18 − 5 = 13. Arithmetic on
    /// the raw value that ignores this split mixes weeks and months.
    /// </summary>
    public enum DatePeriodType
    {
        /// <summary>
        /// NONE's Name is a dash string, so a list built from Display names shows a placeholder
        /// first entry rather than a word.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "-----")]
        NONE = 0,
        [Display(Name = "1주", GroupName = "RELEASE", Prompt = "", Description = "1주")]
        WEEK_1 = 1,
        [Display(Name = "2주", GroupName = "RELEASE", Prompt = "", Description = "2주")]
        WEEK_2 = 2,
        [Display(Name = "3주", GroupName = "RELEASE", Prompt = "", Description = "3주")]
        WEEK_3 = 3,
        [Display(Name = "4주", GroupName = "RELEASE", Prompt = "", Description = "4주")]
        WEEK_4 = 4,
        [Display(Name = "5주", GroupName = "RELEASE", Prompt = "", Description = "5주")]
        WEEK_5 = 5,
        [Display(Name = "1개월", GroupName = "RELEASE", Prompt = "", Description = "1개월")]
        MONTH_1 = 6,
        [Display(Name = "2개월", GroupName = "RELEASE", Prompt = "", Description = "2개월")]
        MONTH_2 = 7,
        [Display(Name = "3개월", GroupName = "RELEASE", Prompt = "", Description = "3개월")]
        MONTH_3 = 8,
        [Display(Name = "4개월", GroupName = "RELEASE", Prompt = "", Description = "4개월")]
        MONTH_4 = 9,
        [Display(Name = "5개월", GroupName = "RELEASE", Prompt = "", Description = "5개월")]
        MONTH_5 = 10,
        [Display(Name = "6개월", GroupName = "RELEASE", Prompt = "", Description = "6개월")]
        MONTH_6 = 11,
        [Display(Name = "7개월", GroupName = "RELEASE", Prompt = "", Description = "7개월")]
        MONTH_7 = 12,
        [Display(Name = "8개월", GroupName = "RELEASE", Prompt = "", Description = "8개월")]
        MONTH_8 = 13,
        [Display(Name = "9개월", GroupName = "RELEASE", Prompt = "", Description = "9개월")]
        MONTH_9 = 14,
        [Display(Name = "10개월", GroupName = "RELEASE", Prompt = "", Description = "10개월")]
        MONTH_10 = 15,
        [Display(Name = "11개월", GroupName = "RELEASE", Prompt = "", Description = "11개월")]
        MONTH_11 = 16,
        [Display(Name = "12개월", GroupName = "RELEASE", Prompt = "", Description = "12개월")]
        MONTH_12 = 17,
        [Display(Name = "13개월", GroupName = "RELEASE", Prompt = "", Description = "13개월")]
        MONTH_13 = 18,
    };
    /// <summary>
    /// Numbering starts at 1 and there is no zero member, so default(DatabaseSelectType) is 0 and
    /// matches none of the named databases. A switch on an unset field of this type sees an unnamed
    /// value.
    /// </summary>
    public enum DatabaseSelectType
    {
        /// <summary>
        /// 메인 DB (MariaDB)
        /// </summary>
        DB_MAIN = 1,
        /// <summary>
        /// 공장 DB (MariaDB)
        /// </summary>
        DB_RELAY = 2,
        /// <summary>
        /// 택스타임 DB (MariaDB)
        /// </summary>
        DB_TAX = 3,
        /// <summary>
        /// 이토스 DB (MssSql, MySql)
        /// </summary>
        DB_ETOS = 4,
        /// <summary>
        /// 수도회계 DB (Postgres)
        /// </summary>
        DB_SU = 5,
        /// <summary>
        /// 배관망통합관리시스템 DB (Postgres)
        /// </summary>
        DB_WPMS = 6,
    }
    /// <summary>
    /// Values fall into ranges: 1–13 date only, 14–22 time only, 23–34 date and time, with 35 and
    /// 36 standing alone. The letters after DATE_ or TIME_ list the fields each member covers, and
    /// the enum itself holds no format string.
    /// </summary>
    public enum DateTimeType
    {
        NONE = 0,

        /// <summary>
        /// DATE, TIME (14) and DATE_TIME (23) head their ranges and carry no field letters.
        /// </summary>
        DATE = 1,
        DATE_Y = 2,
        DATE_Y_Kor = 3,
        DATE_M = 4,
        DATE_M_Kor = 5,
        DATE_D = 6,
        DATE_D_Kor = 7,
        DATE_YM = 8,
        DATE_YM2 = 9,
        DATE_YM_Kor = 10,
        DATE_YMD = 11,
        DATE_YMD2 = 12,
        DATE_YMD_Kor = 13,

        TIME = 14,
        TIME_H = 15,
        TIME_H_Kor = 16,
        TIME_HM = 17,
        TIME_HM_Kor = 18,
        TIME_HMS = 19,
        TIME_HMS_Kor = 20,
        TIME_HMSF = 21,

        /// <summary>
        /// TIME_AMPM (22) and AMPM (35) are separate members with different values, so a comparison
        /// against one never matches the other.
        /// </summary>
        TIME_AMPM = 22,

        DATE_TIME = 23,
        DATE_TIME_YMDH = 24,
        DATE_TIME_YMDH2 = 25,
        DATE_TIME_YMDH_Kor = 26,
        DATE_TIME_YMDHM = 27,
        DATE_TIME_YMDHM2 = 28,
        DATE_TIME_YMDHM_Kor = 29,
        DATE_TIME_YMDHMS = 30,
        DATE_TIME_YMDHMS2 = 31,
        DATE_TIME_YMDHMS_Kor = 32,
        DATE_TIME_YMDHMSF = 33,
        DATE_TIME_YMDHMSF2 = 34,

        AMPM = 35,

        /// <summary>
        /// VER at 36 is the last value and lies outside the date and time ranges.
        /// </summary>
        VER = 36,
    }
    /// <summary>
    /// NONE carries a Display Name as well, so a list built from every member shows an unset choice
    /// alongside 일단위 and 시단위.
    /// </summary>
    public enum DayHourType
    {
        [Display(Name = "미정의", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
        NONE = 0,
        [Display(Name = "일단위", GroupName = "RELEASE", Prompt = "", Description = "일단위")]
        DAY = 1,
        [Display(Name = "시단위", GroupName = "RELEASE", Prompt = "", Description = "시단위")]
        HOUR = 2,
    }
    /// <summary>
    /// GroupName splits the columns into sections that match the comment headings inside the enum.
    /// Numbers jump from 14 to 21, leaving 15–20 unused, then run without gaps up to 72.
    /// </summary>
    public enum DataColumnType
    {
        // 수용가 정보
        [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음/미설정")]
        NONE = 0,
        /// <summary>
        /// Descriptions add a parenthesized scope note after the label while Name omits it, so Name
        /// is the shorter of the two texts.
        /// </summary>
        [Display(Name = "고객번호", GroupName = "수용가 정보", Prompt = "", Description = "고객번호(인천)")]
        고객번호 = 1,
        [Display(Name = "시군구", GroupName = "수용가 정보", Prompt = "", Description = "시군구(시흥,고양,구리,충주)")]
        시군구 = 2,
        [Display(Name = "수용가번호", GroupName = "수용가 정보", Prompt = "", Description = "수용가번호(인천,부천,시흥,담양, 시연)")]
        수용가번호 = 3,
        [Display(Name = "물건번호", GroupName = "수용가 정보", Prompt = "", Description = "물건번호(인천)")]
        물건번호 = 4,
        [Display(Name = "관리번호", GroupName = "수용가 정보", Prompt = "", Description = "관리번호(고양,구리,충주, 안성, 개발, 포팅)")]
        관리번호 = 5,
        [Display(Name = "수용가명", GroupName = "수용가 정보", Prompt = "", Description = "수용가명")]
        수용가명 = 6,
        [Display(Name = "주소(지번)", GroupName = "수용가 정보", Prompt = "", Description = "주소(지번)")]
        주소_지번 = 7,
        [Display(Name = "주소(도로명)", GroupName = "수용가 정보", Prompt = "", Description = "주소(도로명)")]
        주소_도로명 = 8,
        [Display(Name = "전화", GroupName = "수용가 정보", Prompt = "", Description = "전화(집)")]
        전화_집 = 9,
        [Display(Name = "휴대폰", GroupName = "수용가 정보", Prompt = "", Description = "전화(휴대폰)")]
        전화_휴대폰 = 10,
        [Display(Name = "메모", GroupName = "수용가 정보", Prompt = "", Description = "메모")]
        메모 = 11,
        [Display(Name = "검침원", GroupName = "수용가 정보", Prompt = "", Description = "검침원")]
        검침원 = 12,
        [Display(Name = "가구수", GroupName = "수용가 정보", Prompt = "", Description = "가구수")]
        가구수 = 13,
        [Display(Name = "건물용도", GroupName = "수용가 정보", Prompt = "", Description = "건물용도(컬럼 사용이 아니라 현장정보 재등록에서만 사용)")]
        건물용도 = 14,

        // 구역 정보
        [Display(Name = "구역", GroupName = "구역 정보", Prompt = "", Description = "구역")]
        구역 = 21,
        [Display(Name = "블록", GroupName = "구역 정보", Prompt = "", Description = "블록")]
        블록 = 22,
        [Display(Name = "소규모구역", GroupName = "구역 정보", Prompt = "", Description = "소규모구역(인천,담양)")]
        소규모구역 = 23,

        // 계량기 정보
        [Display(Name = "계량기 사업", GroupName = "계량기 정보", Prompt = "", Description = "계량기 사업")]
        사업_계량기 = 24,
        [Display(Name = "계량기번호", GroupName = "계량기 정보", Prompt = "", Description = "계량기번호(인천,부천,시흥,담양)")]
        계량기번호 = 25,
        [Display(Name = "고유번호", GroupName = "계량기 정보", Prompt = "", Description = "고유번호(고양,구리,충주)")]
        고유번호 = 26,
        [Display(Name = "수전번호", GroupName = "계량기 정보", Prompt = "", Description = "수전번호")]
        수전번호 = 27,
        [Display(Name = "형식", GroupName = "계량기 정보", Prompt = "", Description = "계량기형식(인천,부천,시흥)")]
        형식 = 28,
        [Display(Name = "종류", GroupName = "계량기 정보", Prompt = "", Description = "계량기종류(고양,구리,충주,담양)")]
        종류 = 29,
        [Display(Name = "계량기구분", GroupName = "계량기 정보", Prompt = "", Description = "계량기구분(인천,부천,시흥,담양)")]
        계량기구분 = 30,
        [Display(Name = "계량기타입", GroupName = "계량기 정보", Prompt = "", Description = "계량기타입(구리,충주,고양)")]
        계량기타입 = 31,
        [Display(Name = "구경", GroupName = "계량기 정보", Prompt = "", Description = "구경")]
        구경 = 32,
        [Display(Name = "급수전상태", GroupName = "계량기 정보", Prompt = "", Description = "급수전상태(인천)")]
        급수전상태 = 33,
        [Display(Name = "조정코드", GroupName = "계량기 정보", Prompt = "", Description = "조정코드(부천,시흥,고양,구리,충주,담양)")]
        조정코드 = 34,
        [Display(Name = "업종", GroupName = "계량기 정보", Prompt = "", Description = "업종")]
        업종 = 35,
        [Display(Name = "제조사", GroupName = "계량기 정보", Prompt = "", Description = "제조사(인천,부천,고양,구리,충주,담양)")]
        제조사 = 36,
        /// <summary>
        /// 제작회사 shares the Display Name 제조사 with member 36. Only the Description and the identifier
        /// tell them apart, so mapping a label back to a member by Name alone is ambiguous.
        /// </summary>
        [Display(Name = "제조사", GroupName = "계량기 정보", Prompt = "", Description = "제작회사(시흥)")]
        제작회사 = 37,
        [Display(Name = "계량기 AS업체", GroupName = "계량기 정보", Prompt = "", Description = "계량기 AS업체")]
        계량기업체_AS = 38,
        [Display(Name = "계량기 구축사", GroupName = "계량기 정보", Prompt = "", Description = "계량기 구축사(컬럼 사용이 아니라 현장정보 재등록에서만 사용)")]
        계량기업체_구축사 = 39,
        [Display(Name = "유효년월", GroupName = "계량기 정보", Prompt = "", Description = "유효년월")]
        유효년월 = 40,
        [Display(Name = "최종변경(최초)", GroupName = "계량기 정보", Prompt = "", Description = "최종변경(최초)")]
        계량기교체일_죄종_최초 = 41,
        [Display(Name = "계량기위치", GroupName = "계량기 정보", Prompt = "", Description = "계량기위치(부천)")]
        계량기위치 = 42,
        [Display(Name = "계량기작업자", GroupName = "계량기 정보", Prompt = "", Description = "계량기작업자")]
        계량기작업자 = 43,
        [Display(Name = "계량기 하자만료일", GroupName = "계량기 정보", Prompt = "", Description = "계량기 하자만료일시")]
        하자만료일시_계량기 = 44,
        [Display(Name = "계량기 하자만료일(적용)", GroupName = "계량기 정보", Prompt = "", Description = "계량기 하자만료일시(적용)")]
        하자만료일시_계량기_적용 = 45,
        [Display(Name = "현장지침", GroupName = "계량기 정보", Prompt = "", Description = "현장지침(컬럼 사용이 아니라 현장정보 재등록에서만 사용)")]
        현장지침 = 46,
        /// <summary>
        /// 계량기작업상태 at 47 closes the meter group and 정례일 continues at 48, so sections are bounded by
        /// GroupName, not by round numbers.
        /// </summary>
        [Display(Name = "계량기작업상태", GroupName = "계량기 정보", Prompt = "", Description = "계량기작업상태")]
        계량기작업상태 = 47,

        // 검침 정보
        [Display(Name = "정례일", GroupName = "검침 정보", Prompt = "", Description = "정례일")]
        정례일 = 48,
        /// <summary>
        /// The 검침 정보 section holds only 48 and 49; 사업 at 50 opens the terminal section.
        /// </summary>
        [Display(Name = "검침주기", GroupName = "검침 정보", Prompt = "", Description = "검침주기(부천,시흥)")]
        검침주기 = 49,

        // 단말기 정보
        [Display(Name = "사업", GroupName = "단말기 정보", Prompt = "", Description = "사업")]
        사업 = 50,
        [Display(Name = "설치현황", GroupName = "단말기 정보", Prompt = "", Description = "설치현황")]
        설치현황 = 51,
        [Display(Name = "단말기 구축사", GroupName = "단말기 정보", Prompt = "", Description = "단말기 구축사")]
        단말기업체_구축사 = 52,
        [Display(Name = "단말기 제조사", GroupName = "단말기 정보", Prompt = "", Description = "단말기 제조사")]
        단말기업체_제조사 = 53,
        [Display(Name = "단말기 AS업체", GroupName = "단말기 정보", Prompt = "", Description = "단말기 AS업체")]
        단말기업체_AS = 54,
        [Display(Name = "기기상태", GroupName = "단말기 정보", Prompt = "", Description = "기기상태")]
        기기상태 = 55,
        [Display(Name = "단말기타입", GroupName = "단말기 정보", Prompt = "", Description = "단말기타입")]
        단말기타입 = 56,
        [Display(Name = "통신타입", GroupName = "단말기 정보", Prompt = "", Description = "통신타입")]
        통신타입 = 57,
        [Display(Name = "일련번호", GroupName = "단말기 정보", Prompt = "", Description = "일련번호")]
        일련번호 = 58,
        [Display(Name = "프로토콜", GroupName = "단말기 정보", Prompt = "", Description = "프로토콜")]
        프로토콜 = 59,
        [Display(Name = "UUID/IMEI", GroupName = "단말기 정보", Prompt = "", Description = "UUID/IMEI")]
        IMEI_UUID = 60,
        [Display(Name = "단말기설치일시", GroupName = "단말기 정보", Prompt = "", Description = "단말기설치일시")]
        단말기설치일시 = 61,
        [Display(Name = "특이사항", GroupName = "단말기 정보", Prompt = "", Description = "특이사항")]
        특이사항 = 62,
        [Display(Name = "특이내용", GroupName = "단말기 정보", Prompt = "", Description = "특이내용")]
        특이내용 = 63,
        [Display(Name = "DeviceLoggerKey", GroupName = "단말기 정보", Prompt = "", Description = "DEVICE_LOGGER_KEY(EntityID/TargetSeq 에서 변경됨)")]
        DEVICE_LOGGER_KEY = 64,
        [Display(Name = "CTN", GroupName = "단말기 정보", Prompt = "", Description = "CTN")]
        CTN = 65,
        [Display(Name = "단말기작업자", GroupName = "단말기 정보", Prompt = "", Description = "단말기작업자")]
        단말기작업자 = 66,
        [Display(Name = "단말기 하자만료일(등록)", GroupName = "단말기 정보", Prompt = "", Description = "단말기 하자만료일(등록)")]
        하자만료일시_단말기 = 67,
        /// <summary>
        /// 하자만료일시_단말기 (67) and its 적용 form (68) pair up the same way as 44 and 45 do on the meter
        /// side.
        /// </summary>
        [Display(Name = "단말기 하자만료일(적용)", GroupName = "단말기 정보", Prompt = "", Description = "단말기 하자만료일(적용)")]
        하자만료일시_단말기_적용 = 68,

        // 임시 수용가 정보
        [Display(Name = "임시 고객번호", GroupName = "임시 수용가 정보", Prompt = "", Description = "임시 고객번호(인천)")]
        임시_고객번호 = 69,
        /// <summary>
        /// The 임시 section 69–72 repeats members 1, 3, 4 and 5 under its own numbers, so a temporary
        /// column never shares a value with its matching column.
        /// </summary>
        [Display(Name = "임시 수용가번호", GroupName = "임시 수용가 정보", Prompt = "", Description = "임시 수용가번호(인천,부천,시흥,담양, 시연)")]
        임시_수용가번호 = 70,
        [Display(Name = "임시 물건번호", GroupName = "임시 수용가 정보", Prompt = "", Description = "임시 물건번호(인천)")]
        임시_물건번호 = 71,
        [Display(Name = "임시 관리번호", GroupName = "임시 수용가 정보", Prompt = "", Description = "임시 관리번호(고양,구리,충주, 안성, 개발, 포팅)")]
        임시_관리번호 = 72,


    };
    /// <summary>
    /// 업체별 장비 데이터 종류
    /// DEVICE_OPER_GROUP
    /// </summary>
    public enum DeviceOperGroup
    {
        /// <summary>
        /// NONE = 0 is the default value, so an unset group reads as NONE rather than 유입.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 단말기 업체에서 받은 데이터 중 '유입 감시실 통신'(여러 단계를 거쳐간 데이터)</br>
        /// 보정 기능을 사용</br>
        /// EX) R900SH
        /// </summary>
        유입 = 1,
        /// <summary>
        /// 단말기 업체에서 받은 데이터</br>
        /// 보정 기능을 미사용 (중앙 수집기/단말기 업체 단에서 처리)</br>
        /// EX) 홈컨트롤/씽크
        /// </summary>
        유출 = 2,
        /// <summary>
        /// 여러 단계를 거친 데이터</br>
        /// 보정 기능을 미사용 (R900SH/BM-4000/BM-4300)
        /// </summary>
        관내 = 3,
        /// <summary>
        /// 감시실(중앙 수집기)에서 제공받은 데이터</br>
        /// 보정 기능을 사용
        /// </summary>
        관외 = 4,
    }
    /// <summary>
    /// 업체별 장비 종류 
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// 정의되지 않음
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,
        /// <summary>
        /// 미지정(계량기, 단말기 업체 아님)
        /// </summary>
        [Display(Name = "미지정", GroupName = "RELEASE", Prompt = "", Description = "미지정(계량기, 단말기 업체 아님)")]
        미지정 = 0,
        /// <summary>
        /// 계량기업체
        /// </summary>
        [Display(Name = "계량기", GroupName = "RELEASE", Prompt = "", Description = "계량기업체")]
        계량기 = 1,
        /// <summary>
        /// 단말기업체
        /// </summary>
        [Display(Name = "단말기", GroupName = "RELEASE", Prompt = "", Description = "단말기업체")]
        단말기 = 2,
        /// <summary>
        /// 단말기업체/계량기업체
        /// </summary>
        [Display(Name = "계량기/단말기", GroupName = "RELEASE", Prompt = "", Description = "단말기업체/계량기업체")]
        계량기_단말기 = 3,
        /// <summary>
        /// 운영소프트()
        /// </summary>
        [Display(Name = "운영소프트", GroupName = "RELEASE", Prompt = "", Description = "운영소프트()")]
        운영SW = 4,
        /// <summary>
        /// In DeviceType, NONE is -1 and 미지정 is 0, so the default of a field of that type is 미지정,
        /// not NONE. Enum.GetValues orders members by unsigned value, which places -1 after ALL at
        /// 999.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999,
    }
    /// <summary>
    /// 단말장치 로컬 저장소 데이터 타입
    /// </summary>
    public enum DeviceDataType
    {
        /// <summary>
        /// Signed integers take 0–2, unsigned 3–5 and floating point 6–8, with matching widths
        /// offset by 3: INT32 = 1 and UINT32 = 4.
        /// </summary>
        INT16 = 0,
        INT32 = 1,
        INT64 = 2,

        UINT16 = 3,
        UINT32 = 4,
        UINT64 = 5,

        FLOAT = 6,
        DOUBLE = 7,
        REAL = 8,

        SPLIT = 9,
        BYTE = 10,

        /// <summary>
        /// INT16 = 0 is the default value, so an unset data type reads as INT16, not NONE at 99.
        /// </summary>
        NONE = 99,
    }

    /// <summary>
    /// Meter codes fill 100–112, and terminal codes use 200–212 with 202 and 204 absent. Members
    /// are declared out of numeric order, e.g. 106 before 105, so rely on values, not position. The
    /// hundreds digit shows meter or terminal, while GroupName separates alarms from information
    /// errors within each range.
    /// </summary>
    public enum DeviceAlarmStatus
    {
        /// <summary>
        /// Prompt holds the follow-up text, and every member of the 계량기 경보 group shares the same
        /// Prompt.
        /// </summary>
        [Display(Name = "과부하이상", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "과부하이상")]
        계량기_과부하이상 = 104,
        [Display(Name = "누수이상", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "누수이상")]
        계량기_누수이상 = 106,
        [Display(Name = "역류이상", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "역류이상")]
        계량기_역류이상 = 105,
        [Display(Name = "저전압이상", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "저전압이상")]
        계량기_저전압이상 = 107,
        [Display(Name = "동파이상", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "동파이상")]
        계량기_동파이상 = 110,

        /// <summary>
        /// The information-error group takes 100–103 and 108–109, interleaved with alarm codes
        /// 104–107 and 110–112. A range test on the value cannot tell the two groups apart;
        /// GroupName can.
        /// </summary>
        [Display(Name = "기물번호불일치", GroupName = "계량기 정보오류 경보", Prompt = "잘못된 계량기 설치, 계량기 정보 이상 확인", Description = "기물번호불일치")]
        계량기_기물번호불일치 = 100,
        [Display(Name = "기물번호중복", GroupName = "계량기 정보오류 경보", Prompt = "WIMS 등록정보 확인", Description = "기물번호중복")]
        계량기_기물번호중복 = 101,
        [Display(Name = "기물번호공백", GroupName = "계량기 정보오류 경보", Prompt = "WIMS 등록정보 확인", Description = "기물번호공백")]
        계량기_기물번호공백 = 103,
        [Display(Name = "구경불일치", GroupName = "계량기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "구경불일치")]
        계량기_구경불일치 = 102,
        [Display(Name = "폐전이상(원격불가)", GroupName = "계량기 정보오류 경보", Prompt = "단말기 설치취소/회수 후처리", Description = "폐전이상(원격불가)")]
        계량기_폐전이상 = 108,
        [Display(Name = "형식이상(원격불가)", GroupName = "계량기 정보오류 경보", Prompt = "단말기 설치취소/회수 후처리", Description = "형식이상(원격불가)")]
        계량기_형식이상 = 109,
        [Display(Name = "자석경보", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "자석경보")]
        계량기_자석경보 = 111,
        [Display(Name = "동파경보", GroupName = "계량기 경보", Prompt = "계량기 현장 확인", Description = "동파경보")]
        계량기_동파경보 = 112,

        /// <summary>
        /// Terminal codes interleave the same way: 200, 203, 205 and 207 are alarms, while 201, 206
        /// and 208–212 are information errors.
        /// </summary>
        [Display(Name = "무선품질불량", GroupName = "단말기 경보", Prompt = "원격단말기 음영지역 환경 개선", Description = "무선품질불량")]
        원격단말기_무선품질불량 = 200,
        [Display(Name = "온도 동파위험", GroupName = "단말기 경보", Prompt = "동파 대비 조치", Description = "온도 동파위험")]
        원격단말기_온도동파위험 = 205,
        [Display(Name = "단선/단락", GroupName = "단말기 경보", Prompt = "계량기~원격단말기 케이블 결선 확인", Description = "단선/단락")]
        원격단말기_결선 = 207,
        [Display(Name = "저전압", GroupName = "단말기 경보", Prompt = "원격단말기 베터리 확인", Description = "저전압")]
        원격단말기_배터리전압 = 203,
        [Display(Name = "일련번호불일치", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "일련번호불일치")]
        원격단말기_일련번호불일치 = 201,
        [Display(Name = "재전송빈번", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "재전송빈번")]
        원격단말기_재전송빈번 = 208,
        [Display(Name = "검침시간이상", GroupName = "단말기 정보오류 경보", Prompt = "원격단말기 시간 오류, 정상동작 확인", Description = "검침시간이상")]
        원격단말기_검침시간이상 = 206,
        [Display(Name = "확인불가데이터", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "확인불가데이터")]
        원격단말기_확인불가데이터 = 209,
        [Display(Name = "검침단위이상", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "검침단위이상")]
        원격단말기_검침단위이상 = 210,
        [Display(Name = "전화번호불일치", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "전화번호불일치")]
        원격단말기_전화번호불일치 = 211,
        [Display(Name = "수신데이터 오류이상", GroupName = "단말기 정보오류 경보", Prompt = "단말기 정보이상, 관망천하 설정정보 확인", Description = "수신데이터 오류이상")]
        원격단말기_수신데이터오류이상 = 212,

        /// <summary>
        /// NONE is the only member that sets Order. NONE and 전체 both have an empty GroupName, so
        /// they fall into neither alarm group. Enum.GetValues lists NONE (-1) last, after 전체 (999).
        /// </summary>
        [Display(Name = "-----", GroupName = "", Prompt = "", Description = "없음", Order = 0)]
        NONE = -1,
        [Display(Name = "전체", GroupName = "", Prompt = "", Description = "전체")]
        전체 = 999,
    }
}
