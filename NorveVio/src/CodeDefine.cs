/*
 * Defines the enumerations for role targets, client authentication modes, client types, login
 * servers and base data categories. Every member carries a DataAnnotations Display attribute with
 * its label and description, and some also have a GroupName, so the display text sits with the
 * value itself. None of the types holds any logic. Only their integer values and attribute text
 * can be read from them.
 */
using System;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// No member has an explicit value, so 기술지원 is 0, 지자체 is 1 and 구축사 is 2, and
    /// default(CODE__AUTHORITY_TARGET) is 기술지원. Reordering the members changes these numbers. Each
    /// Description spells out, per role, which customers the target covers.
    /// </summary>
    public enum CODE__AUTHORITY_TARGET
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "기술지원", Description = "기술지원 - 관리자 : 전체 수용가 대상 / 운영자 : 전체 수용가 대상")]
        기술지원,
        [System.ComponentModel.DataAnnotations.Display(Name = "지자체", Description = "지자체 - 관리자 : 전체 수용가 대상 / 운영자 : 소속 사업소 수용가 대상 / 작업자 : 소속 사업소의 소속팀 수용가 대상")]
        지자체,
        [System.ComponentModel.DataAnnotations.Display(Name = "구축사", Description = "구축사 - 운영자 : 소속 VENDOR 수용가 대상 /  작업자 : 소속 VENDOR의 소속팀 수용가 대상")]
        구축사,
    }

    /// <summary>
    /// NONE is declared first with value 0, so a field of this type that was never set reads as no
    /// authentication rather than ROCKKEY or CODE.
    /// </summary>
    public enum CODE__CLIENT_AUTHENTICATION
    {
        /// <summary>
        /// Using nameof for the Display name keeps the label equal to the identifier if the member
        /// is renamed. ROCKKEY alone gets a label that differs from its identifier.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = nameof(CODE__CLIENT_AUTHENTICATION.NONE), Description = "인증 없음")]
        NONE,
        [System.ComponentModel.DataAnnotations.Display(Name = "USB 키락", Description = "USB 키락 인증")]
        ROCKKEY,
        [System.ComponentModel.DataAnnotations.Display(Name = nameof(CODE__CLIENT_AUTHENTICATION.CODE), Description = "서버 코드 기반 인증")]
        CODE,
    }

    /// <summary>
    /// Numbering starts at 1, so default(CODE__CLIENT_TYPE) is 0, which matches neither member.
    /// Enum.IsDefined returns false for it, so an unset value can be told apart from a real choice.
    /// </summary>
    public enum CODE__CLIENT_TYPE
    {
        /// <summary>
        /// Each member has both a System.ComponentModel Description and a Display attribute with
        /// the same text, so a label is found whichever attribute is read.
        /// </summary>
        [Description("사업소")]
        [System.ComponentModel.DataAnnotations.Display(Name = "사업소", Description = "사업소")]
        사업소 = 1,
        [Description("관리자")]
        [System.ComponentModel.DataAnnotations.Display(Name = "관리자", Description = "관리자")]
        관리자 = 2,
    }

    /// <summary>
    /// Only 시연 and 로컬 have explicit values, and the rest count up from 시연: 부천 is 2 and 아산외부 is 12.
    /// Inserting a member in that run shifts every later number, while 로컬 stays 999.
    /// </summary>
    public enum CODE__LOGIN_SERVER
    {
        /// <summary>
        /// GroupName puts 시연 and 로컬 under DEV and every other member under RELEASE, so the list can
        /// be filtered by that group.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "시연", GroupName = "DEV", Description = "사업소타입 개발서버")]
        시연 = 1,
        [System.ComponentModel.DataAnnotations.Display(Name = "부천", GroupName = "RELEASE", Description = "부천")]
        부천,
        [System.ComponentModel.DataAnnotations.Display(Name = "강릉", GroupName = "RELEASE", Description = "강릉")]
        강릉,
        [System.ComponentModel.DataAnnotations.Display(Name = "아산", GroupName = "RELEASE", Description = "아산")]
        아산,
        [System.ComponentModel.DataAnnotations.Display(Name = "담양", GroupName = "RELEASE", Description = "담양")]
        담양,
        [System.ComponentModel.DataAnnotations.Display(Name = "고양", GroupName = "RELEASE", Description = "고양")]
        고양,
        [System.ComponentModel.DataAnnotations.Display(Name = "인천_외부", GroupName = "RELEASE", Description = "인천(외부)")]
        인천_외부,
        [System.ComponentModel.DataAnnotations.Display(Name = "인천_내부", GroupName = "RELEASE", Description = "인천(내부)")]
        인천_내부,
        [System.ComponentModel.DataAnnotations.Display(Name = "구리", GroupName = "RELEASE", Description = "구리")]
        구리,
        [System.ComponentModel.DataAnnotations.Display(Name = "이천", GroupName = "RELEASE", Description = "이천")]
        이천,
        [System.ComponentModel.DataAnnotations.Display(Name = "이천외부", GroupName = "RELEASE", Description = "이천(외부)")]
        이천외부,
        [System.ComponentModel.DataAnnotations.Display(Name = "아산외부", GroupName = "RELEASE", Description = "아산(외부)")]
        아산외부,
        [System.ComponentModel.DataAnnotations.Display(Name = "로컬", GroupName = "DEV", Description = "로컬")]
        로컬 = 999,
    }


    

    /// <summary>
    /// Every member has an explicit value, so reordering or inserting members leaves existing
    /// numbers unchanged. The values run from NONE at 0 up to 24, with ALL alone at 999.
    /// </summary>
    [Flags]
    public enum CommonBaseDataType
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "NONE", GroupName = "RELEASE", Description = "없음")]
        NONE = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "지자체", GroupName = "RELEASE", Description = "지자체")]
        지자체 = 1, // 지자체

        [System.ComponentModel.DataAnnotations.Display(Name = "사업소", GroupName = "RELEASE", Description = "사업소")]
        사업소 = 2, // 사업소

        [System.ComponentModel.DataAnnotations.Display(Name = "사업/업체 매핑정보", GroupName = "RELEASE", Description = "사업/업체 매핑정보")]
        사업_업체_매핑정보 = 3,

        [System.ComponentModel.DataAnnotations.Display(Name = "사업", GroupName = "RELEASE", Description = "사업")]
        사업 = 4,

        [System.ComponentModel.DataAnnotations.Display(Name = "업체", GroupName = "RELEASE", Description = "업체(전체)")]
        업체 = 5,

        [System.ComponentModel.DataAnnotations.Display(Name = "업체타입정보", GroupName = "RELEASE", Description = "업체타입정보")]
        업체타입정보 = 6,

        /// <summary>
        /// 사용자 at 7 is the overall user entry, while 8 through 11 are separate entries, each with
        /// its own value, for narrower user groups.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사용자", GroupName = "RELEASE", Description = "사용자(전체)")]
        사용자 = 7,

        [System.ComponentModel.DataAnnotations.Display(Name = "사용자(지자체)", GroupName = "RELEASE", Description = "사용자(지자체 전체)")]
        사용자_지자체 = 8,

        [System.ComponentModel.DataAnnotations.Display(Name = "사용자(단말기업체)", GroupName = "RELEASE", Description = "사용자(단말기업체)")]
        사용자_업체_단말기 = 9,
        [System.ComponentModel.DataAnnotations.Display(Name = "사용자(계량기업체)", GroupName = "RELEASE", Description = "사용자(계량기업체)")]
        사용자_업체_계량기 = 10,
        [System.ComponentModel.DataAnnotations.Display(Name = "사용자(운영SW업체)", GroupName = "RELEASE", Description = "사용자(운영SW업체)")]
        사용자_업체_운영SW = 11,

        [System.ComponentModel.DataAnnotations.Display(Name = "검침원", GroupName = "RELEASE", Description = "검침원")]
        검침원 = 12,

        [System.ComponentModel.DataAnnotations.Display(Name = "블록", GroupName = "RELEASE", Description = "블록")]
        블록 = 13,

        [System.ComponentModel.DataAnnotations.Display(Name = "시군구", GroupName = "RELEASE", Description = "시군구")]
        시군구 = 14,
        [System.ComponentModel.DataAnnotations.Display(Name = "행정구역", GroupName = "RELEASE", Description = "행정구역")]
        행정구역 = 15,

        [System.ComponentModel.DataAnnotations.Display(Name = "AS단말기업체", GroupName = "RELEASE", Description = "AS단말기업체")]
        AS단말기업체 = 16,

        [System.ComponentModel.DataAnnotations.Display(Name = "공통코드", GroupName = "RELEASE", Description = "공통코드")]
        공통코드 = 17,

        [System.ComponentModel.DataAnnotations.Display(Name = "관심그룹", GroupName = "RELEASE", Description = "관심그룹")]
        관심그룹 = 18,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 모델", GroupName = "RELEASE", Description = "계량기 모델")]
        계량기모델 = 19,
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 구경", GroupName = "RELEASE", Description = "계량기 구경")]
        계량기구경 = 20,
        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 단가", GroupName = "RELEASE", Description = "단말기 단가")]
        단말기단가 = 21,

        /// <summary>
        /// Entries 22 to 24 are marked as GIS only in their Description text. Their GroupName stays
        /// RELEASE like the rest.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "장비정보", GroupName = "RELEASE", Description = "장비정보(GIS)")]
        장비정보 = 22,

        [System.ComponentModel.DataAnnotations.Display(Name = "레이어", GroupName = "RELEASE", Description = "레이어(GIS)")]
        레이어 = 23,
        [System.ComponentModel.DataAnnotations.Display(Name = "레이어 속성", GroupName = "RELEASE", Description = "레이어 속성(GIS)")]
        레이어속성 = 24,

        /// <summary>
        /// 999 leaves a wide gap above 24, so new categories can take the next numbers without
        /// reaching ALL.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "전체", GroupName = "RELEASE", Description = "전체")]
        ALL = 999,
    }
}
