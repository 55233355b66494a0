/*
 * Defines the search keys, filter options, result views and change kinds used to look up and link
 * 수용가 records. Each is an enum, and most members carry a Display attribute with label and
 * description text. Most enums are plain numbered choices. SuyonggaLinkSearchMode is the only bit
 * set. Two enums put their "all" choice at 999, apart from the regular sequence.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    // 검색타입
    public enum SuyonggaSearchType
    {
        /// <summary>
        /// NONE is 0, so it is the default value of the enum. An unset search type therefore reads
        /// as 미선택 rather than as any real key.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")]
        NONE = 0,

        /// <summary>
        /// SUY_PK_1 to SUY_PK_5 are numbered 1 to 5, followed by name, address and meter serial at
        /// 6 to 8. Every value is explicit, so reordering the members does not change any number.
        /// </summary>
        [Display(Name = "시군구", GroupName = "RELEASE", Prompt = "", Description = "시군구")]
        SUY_PK_1 = 1,
        [Display(Name = "관리번호", GroupName = "RELEASE", Prompt = "", Description = "관리번호/고객번호")]
        SUY_PK_2 = 2,
        [Display(Name = "수전번호", GroupName = "RELEASE", Prompt = "", Description = "수전번호")]
        SUY_PK_3 = 3,
        [Display(Name = "순번", GroupName = "RELEASE", Prompt = "", Description = "순번")]
        SUY_PK_4 = 4,
        [Display(Name = "분구", GroupName = "RELEASE", Prompt = "", Description = "분구")]
        SUY_PK_5 = 5,
        [Display(Name = "수용가명", GroupName = "RELEASE", Prompt = "", Description = "수용가명")]
        SUY_NM = 6,
        [Display(Name = "주소", GroupName = "RELEASE", Prompt = "", Description = "주소")]
        SUY_ADDR = 7,
        [Display(Name = "계량기번호", GroupName = "RELEASE", Prompt = "", Description = "계량기번호/고유번호")]
        METER_SERIAL_NO = 8,
    }

    public enum SuyonggaProjectSearchOption
    {
        /// <summary>
        /// Values 0 and 1 are the two exclusive choices, and 999 selects both. Because the default
        /// is 0, an unset option means 사업비대상 rather than 전체.
        /// </summary>
        [Display(Name = "원격사업 비대상 수용가만", GroupName = "RELEASE", Prompt = "", Description = "원격사업 비대상 수용가만")]
        사업비대상 = 0,
        [Display(Name = "기존 원격사업 대상 수용가만", GroupName = "RELEASE", Prompt = "", Description = "기존 원격사업 대상 수용가만")]
        사업대상 = 1,
        [Display(Name = "전체 수용가", GroupName = "RELEASE", Prompt = "", Description = "전체 수용가")]
        전체 = 999,
    }

    public enum SuyonggaGumchimType
    {
        [Display(Name = "일반", GroupName = "RELEASE", Prompt = "", Description = "일반")]
        일반 = 0,
        [Display(Name = "원격", GroupName = "RELEASE", Prompt = "", Description = "원격")]
        원격 = 1,
        /// <summary>
        /// ALL sits at 999, apart from 일반 0 and 원격 1. A check such as value &lt;= 1 would therefore
        /// separate the real types from the all choice.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    /// <summary>
    /// Each list has its own bit, so modes combine with |. For example, 임시수용가목록 | 연결완료목록 is 0x5,
    /// and ALL (0b111) is all three bits together. No member is 0, so
    /// default(SuyonggaLinkSearchMode) names no mode.
    /// </summary>
    [Flags]
    public enum SuyonggaLinkSearchMode
    {
        [Display(Name = "임시 수용가 목록", GroupName = "RELEASE", Prompt = "", Description = "임시 수용가 목록")]
        임시수용가목록 = 0x000001,
        [Display(Name = "실 수용가 목록", GroupName = "RELEASE", Prompt = "", Description = "실 수용가 목록")]
        실수용가목록 = 0x000002,
        [Display(Name = "연결완료 목록", GroupName = "RELEASE", Prompt = "", Description = "연결완료 목록")]
        연결완료목록 = 0x000004,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 0b111,
    }

    public enum SuyonggaLinkSearchType
    {
        /// <summary>
        /// Only the first member is explicit; 실수용가번호 and 수용가명 take 1 and 2 implicitly.
        /// </summary>
        [Display(Name = "임시 수용가번호", GroupName = "RELEASE", Prompt = "", Description = "임시 수용가번호")]
        임시수용가번호 = 0,
        [Display(Name = "실 수용가번호", GroupName = "RELEASE", Prompt = "", Description = "실 수용가번호")]
        실수용가번호,
        [Display(Name = "수용가명", GroupName = "RELEASE", Prompt = "", Description = "수용가명")]
        수용가명,
    }

    public enum SuyonggaMaintenanceImgSearchType
    {
        [Display(Name = "유지관리 키", GroupName = "RELEASE", Prompt = "", Description = "유지관리 키")]
        MAINTENANCE_KEY = 0,
        [Display(Name = "파일그룹 키", GroupName = "RELEASE", Prompt = "", Description = "파일그룹 키")]
        FILE_GROUP_KEY,
        [Display(Name = "파일 키", GroupName = "RELEASE", Prompt = "", Description = "파일 키")]
        FILE_KEY,
    }

    /// <summary>
    /// 수용가, 계량기 and 단말 are 0 to 2 and, unlike most members here, carry no Display attribute.
    /// </summary>
    public enum SuyonggaChangeType
    {
        수용가 = 0,
        계량기 = 1,
        단말 = 2,
    }

    // 수용가 검색결과 뷰타입
    public enum SuyonggaSearchResultViewType
    {
        /// <summary>
        /// REMOTE_UNIT_PROJECT is 0 and so is the default view.
        /// </summary>
        [Display(Name = "단말기 사업", GroupName = "RELEASE", Prompt = "", Description = "단말기 사업")]
        REMOTE_UNIT_PROJECT = 0,
        [Display(Name = "계량기 사업", GroupName = "RELEASE", Prompt = "", Description = "계량기 사업")]
        METER_UNIT_PROJECT = 1,
        [Display(Name = "계량기 정보", GroupName = "RELEASE", Prompt = "", Description = "계량기 정보")]
        METER_UNIT_INFO = 2,
    }

    public enum SuyonggaSearchTargetActionType
    {
        /// <summary>
        /// COMMON is 0, so an unset action type falls back to the common internal case.
        /// </summary>
        COMMON = 0, // 공통 내부처리
        METERING_SNS_REGISTER_TARGET = 1, // 검침SNS 기본정보 등록 대상자
        METERING_SNS_NOTI_TARGET = 2, // 검침SNS 알림문자 발송 대상자
    }

}
