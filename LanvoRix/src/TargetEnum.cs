/*
 * Declares the bit sets and choice lists for target databases and operations, filter scopes,
 * worker transfer modes, alarm states, termination kinds and transfer kinds. TargetDB and
 * TargetFilterType are [Flags] enums whose members each own a separate bit, so values combine with
 * | and are tested with & or HasFlag. Their ALL members are fixed masks that cover only some of
 * those bits. The remaining enums are plain numbered choices, most carrying Display label text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{

    [Flags]
    public enum TargetDB
    {
        /// <summary>
        /// The selectors AAA, BBB, CCC, DDD and EEE sit at bits 0x1, 0x2, 0x4, 0x40 and 0x80, with
        /// the operation flags in between. One value can therefore mix a selector with operations:
        /// AAA | UPDATE is 0x101.
        /// </summary>
        AAA = 0x00000001, // main
        BBB = 0x00000002, // tax
        CCC = 0x00000004, // relay

        USER = 0x00000008, // 사용자
        USER_ADD = 0x00000010, // 사용자등록
        USER_DEL = 0x00000020, // 사용자삭제

        DDD = 0x00000040, // DB_ETOS
        EEE = 0x00000080, // DB_SU

        UPDATE = 0x00000100, // 수정
        LOG = 0x00000200, // 로그
        LOG_EXPORT = 0x00000400, // 로그조회

        /// <summary>
        /// GGG holds bit 0x800 on its own and lies outside ALL.
        /// </summary>
        GGG = 0x00000800,
        DEFERRED_UPDATE = 0x00001000, // 지연수정

        /// <summary>
        /// 0x1338 is USER 0x8 | USER_ADD 0x10 | USER_DEL 0x20 | UPDATE 0x100 | LOG 0x200 |
        /// DEFERRED_UPDATE 0x1000. The selector bits, GGG and LOG_EXPORT are not in it, so
        /// ALL.HasFlag(TargetDB.AAA) is false.
        /// </summary>
        ALL = 0x00001338,
    }

    /// <summary>
    /// The 사업소 filters take bits 0x100 to 0x1000, and the 사업/업체 filters take bits from 0x10000
    /// upward. No member is 0, so default(TargetFilterType) matches none of them; 미지정 is the named
    /// unset value.
    /// </summary>
    [Flags]
    public enum TargetFilterType
    {
        [Display(Name = "사업소/검침원", GroupName = "RELEASE", Prompt = "", Description = "사업소/검침원")]
        사업소_검침원 = 0x00000000100, // tb_wp_ofcwk, tb_sy_vilge (하위 부모 관계) SP_TBWPOFCWK_SELECT_BLOCK_MAN
        [Display(Name = "사업소/블록", GroupName = "RELEASE", Prompt = "", Description = "사업소/블록")]
        사업소_블록 = 0x00000000200, // tb_un_rm_block  SP_TB_UN_RM_BLOCK_SELECT
        [Display(Name = "사업소/행정동", GroupName = "RELEASE", Prompt = "", Description = "사업소/행정동(행정구역은 상위/하위 2레벨이 기본임)")]
        사업소_행정동 = 0x00000000400, // tb_sy_vilge(ctpv_cd, sgg_cd, eub_myun_dong_cd, ri_cd: 행정리)
        [Display(Name = "사업소/법정동", GroupName = "RELEASE", Prompt = "", Description = "사업소/법정동(행정구역은 상위/하위 2레벨이 기본임)")]
        사업소_법정동 = 0x00000000800, // tb_sy_vilge(ctpv_cd, sgg_cd, ldong_eub_myun_cd, ldong_ri_cd: 법정리)
        [Display(Name = "사업소/사용자", GroupName = "RELEASE", Prompt = "", Description = "사업소/사용자")]
        사업소_사용자 = 0x00000001000, // tb_hr_user  SP_TBHRUSER_SELECT_BUSINESS_REMOTE_TARGET_WORKER

        [Display(Name = "사업/단말기업체", GroupName = "RELEASE", Prompt = "", Description = "사업/단말기업체")]
        사업_단말기업체 = 0x00000010000, // tb_un_wp     SP_TBUNWP_SELECT_RTU_BUSINESS_COMPANY
        [Display(Name = "사업/단말기업체/사용자", GroupName = "RELEASE", Prompt = "", Description = "사업/단말기업체/사용자")]
        사업_단말기업체_사용자 = 0x00000020000, // tb_hr_user  SP_TBHRUSER_SELECT_RTU_COMPANY_MANAGER
        /// <summary>
        /// This member is declared among the 사업 filters but holds 0x400000, a higher bit than the
        /// 업체 filters below it. Declaration order has no effect on the explicit values.
        /// </summary>
        [Display(Name = "사업/단말기업체/통신프로토콜타입", GroupName = "RELEASE", Prompt = "", Description = "사업/단말기업체/통신프로토콜타입")]
        사업_단말기업체_통신_프로토콜타입 = 0x00000400000, // tb_cm_cd     SP_TBCM_CD_SELECT_PROTOCOL   

        [Display(Name = "사업/계량기업체", GroupName = "RELEASE", Prompt = "", Description = "사업/계량기업체")]
        사업_계량기업체 = 0x00000040000, // tb_purc_cust SP_TBPURCCUST_SELECT_METER_BUSINESS_COMPANY
        [Display(Name = "사업/계량기업체/사용자", GroupName = "RELEASE", Prompt = "", Description = "사업/계량기업체/사용자")]
        사업_계량기업체_사용자 = 0x00000080000, // tb_hr_user  SP_TBHRUSER_SELECT_METER_COMPANY_MANAGER

        [Display(Name = "업체/통신타입", GroupName = "RELEASE", Prompt = "", Description = "업체/통신타입")]
        업체_통신타입 = 0x00000100000, //tb_un_wp     SP_TBUNWP_SELECT_RTU_BUSINESS_COMPANY //SP_TBCM_CD_SELECT_WIRED_WIRELESS
        [Display(Name = "업체/프로토콜타입", GroupName = "RELEASE", Prompt = "", Description = "업체/프로토콜타입")]
        업체_프로토콜타입 = 0x00000200000, //tb_un_wp     SP_SPHR_USER_RTU_COMPANY_MANAGER_SELECT  // SP_TBCM_CD_SELECT_PROTOCOL

        /// <summary>
        /// 0x311F00 is the five 사업소 bits (0x1F00) | 사업_단말기업체 0x10000 | 업체_통신타입 0x100000 | 업체_프로토콜타입
        /// 0x200000. 사업_단말기업체_사용자, 사업_계량기업체, 사업_계량기업체_사용자 and 사업_단말기업체_통신_프로토콜타입 are outside it.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 0x00000311F00,

        /// <summary>
        /// 0x40000000 lies far above every filter bit and outside ALL, so 미지정 &amp; ALL is 0.
        /// </summary>
        [Display(Name = "사용안함", GroupName = "RELEASE", Prompt = "", Description = "사용않함(초기 기본값)")]
        미지정 = 0x40000000,

    }

    /// <summary>
    /// This is not [Flags], though the values are written in hex. COPY is 0, so COPY | ADD equals
    /// ADD; the members therefore work only as single choices, with COPY as the default.
    /// </summary>
    public enum TargetMngTypeBetweenWorkers
    {
        [Display(Name = "복사", GroupName = "RELEASE", Prompt = "", Description = "복사")]
        COPY = 0x00000000,
        [Display(Name = "추가", GroupName = "RELEASE", Prompt = "", Description = "추가")]
        ADD = 0x00000001,
        [Display(Name = "이관", GroupName = "RELEASE", Prompt = "", Description = "이관")]
        MOVE = 0x00000002,
    }

    public enum TargetAlarmStatus
    {
        /// <summary>
        /// NONE, labelled 정상, is 0 and the default. Values 1 to 6 are the alarm states, and each
        /// Description holds the longer explanation text.
        /// </summary>
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        NONE = 0,
        [Display(Name = "AS 처리중", GroupName = "RELEASE", Prompt = "", Description = "원격검침 정상화를 위해, 'AS처리중이거나, 'AS요청'된 수용가입니다(AS처리 후 정상화 예정).")]
        AS_ONGOING = 1,
        [Display(Name = "AS 처리불가", GroupName = "RELEASE", Prompt = "", Description = "원격검침 'AS 처리불가'로, 정상화 불가 수용가입니다('단말기/계량기 교체' 등의 현장 재작업 필요).")]
        AS_UNPROCESSABLE = 2,
        [Display(Name = "통신실패", GroupName = "RELEASE", Prompt = "", Description = "'현장 단말기'의 'AS필요' 수용가입니다.")]
        COMM_FAIL = 3,
        [Display(Name = "검침실패", GroupName = "RELEASE", Prompt = "", Description = "'계량기 고장', '케이블 결선'의 'AS필요' 수용가입니다.")]
        METER_FAIL = 4,
        [Display(Name = "누수추정", GroupName = "RELEASE", Prompt = "", Description = "'누수추정 이상' 감지중으로, 상세정보 확인 필요한 수용가입니다(메뉴: 수용가별 종합정보 → 탭: 경보/이상/알람. 정보확인).")]
        LEAK_ALARM = 5,
        [Display(Name = "설치취소 수용가", GroupName = "RELEASE", Prompt = "", Description = "'현장 단말기'가, '설치취소'되어 원격운영이 취소된 수용가입니다.")]
        NOT_INSTALLED = 6,
    }

    /// <summary>
    /// TerminatedDateStatus and TerminatedSearchStatus both run None 0, 폐기처리 1, 통신해지 2, so a value
    /// of one casts to the matching member of the other by number.
    /// </summary>
    public enum TerminatedDateStatus
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "-----")]
        None = 0,

        [Display(Name = "폐기처리 일시", GroupName = "RELEASE", Prompt = "", Description = "폐기처리 일시")]
        폐기처리_일시,
        [Display(Name = "통신해지 일시", GroupName = "RELEASE", Prompt = "", Description = "통신해지 일시")]
        통신해지_일시,
    }
    public enum TerminatedSearchStatus
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "-----")]
        None = 0,

        [Display(Name = "폐기처리", GroupName = "RELEASE", Prompt = "", Description = "폐기처리")]
        폐기처리,
        [Display(Name = "통신해지", GroupName = "RELEASE", Prompt = "", Description = "통신해지")]
        통신해지,
    }

    /// <summary>
    /// This is not [Flags], but the numbers split into two bits. Bit 2 is set when the 사업 differs
    /// and bit 1 when the 구축사 differs: 타사업_동일구축사 is 2 and 타사업_타구축사 is 3.
    /// </summary>
    public enum TransferFlag
    {
        [Display(Name = "동일사업/동일구축사", GroupName = "RELEASE", Prompt = "", Description = "동일사업/동일구축사")]
        동일사업_동일구축사 = 0,
        [Display(Name = "동일사업/타구축사 ", GroupName = "RELEASE", Prompt = "", Description = "동일사업/타구축사 ")]
        동일사업_타구축사,
        [Display(Name = "타사업/동일구축사", GroupName = "RELEASE", Prompt = "", Description = "타사업/동일구축사")]
        타사업_동일구축사,
        [Display(Name = "타사업/타구축사", GroupName = "RELEASE", Prompt = "", Description = "타사업/타구축사")]
        타사업_타구축사
    }
}
