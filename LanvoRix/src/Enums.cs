/*
 * Declares the enumerations shared across the program: edit modes, statuses, search ranges, GIS
 * layer and attribute keys, meter-reading options, history kinds and install-check errors. Many
 * members carry a DataAnnotations DisplayAttribute whose Name, GroupName, Prompt and Description
 * hold Korean text, so a label can be read from the attribute instead of the identifier. Explicit
 * values fix the integer behind each member, so renumbering changes what any stored or transmitted
 * integer maps back to. Three types are marked [Flags].
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// No explicit values, so 불량표시 is 0 and the default, and 불랑필터 is 1.
    /// </summary>
    public enum FaultyFilterType
    {
        [Display(Name = "불량표시", GroupName = "RELEASE", Prompt = "", Description = "불량표시")]
        불량표시,
        [Display(Name = "불랑필터", GroupName = "RELEASE", Prompt = "", Description = "불랑필터")]
        불랑필터
    }

    /// <summary>
    /// -조회모드 : view
    /// -신규 : new
    /// -수정 : modify
    /// -삭제 : delete
    /// </summary>
    public enum EditModeType
    {
        /// <summary>
        /// 조회
        /// </summary>
        [Display(Name = "조회", GroupName = "RELEASE", Prompt = "", Description = "조회")]
        VIEW,
        /// <summary>
        /// 신규
        /// </summary>
        [Display(Name = "새항목", GroupName = "RELEASE", Prompt = "", Description = "새항목 생성")]
        NEW,
        /// <summary>
        /// 수정
        /// </summary>
        [Display(Name = "수정", GroupName = "RELEASE", Prompt = "", Description = "기존항목 수정")]
        MODIFY,
        /// <summary>
        /// 삭제
        /// </summary>
        [Display(Name = "삭제", GroupName = "RELEASE", Prompt = "", Description = "기존항목 삭제")]
        DELETE

    }

    /// <summary>
    /// 활성 is 0, so a default or uninitialised EnableType reads as enabled. GroupName here is 없음
    /// rather than RELEASE.
    /// </summary>
    public enum EnableType
    {
        [Display(Name = "활성", GroupName = "없음", Prompt = "", Description = "활성")]
        활성 = 0,
        [Display(Name = "비활성", GroupName = "없음", Prompt = "", Description = "비활성")]
        비활성 = 1,
    }

    /// <summary>
    /// Comparison selector with fixed values: EQUAL is 0 and therefore the default, GREATER is 1
    /// and LESS is 2.
    /// </summary>
    public enum EqualType
    {
        [Display(Name = "같다", GroupName = "RELEASE", Prompt = "", Description = "같다")]
        EQUAL = 0,
        [Display(Name = "크다", GroupName = "RELEASE", Prompt = "", Description = "크다")]
        GREATER = 1,
        [Display(Name = "작다", GroupName = "RELEASE", Prompt = "", Description = "작다")]
        LESS = 2,
    }

    /// <summary>
    /// Carries no DisplayAttribute. DATA is 0 and so the default.
    /// </summary>
    public enum EtosDataType
    {
        DATA = 0,
        RCV = 1,
        ACK = 2,
    }

    /// <summary>
    /// Values run 0 to 8 without gaps, and Normal is 0 and so also the default. Casting an int
    /// outside 0 to 8 yields an unnamed value rather than an error.
    /// </summary>
    public enum ExitCode
    {
        Normal = 0,
        Abnormal = 1,
        Restart = 2,
        NotSingleInstance = 3,
        NoKeyLock = 4,
        InvalidKeyLock = 5,
        ConfigFileLoadFail = 6,
        CommunicationChannelSetupFail = 7,
        Expiration = 8,
    }

    /// <summary>
    /// Manual is 0, so an unset ExpirationMode is Manual.
    /// </summary>
    public enum ExpirationMode
    {
        Manual = 0,
        Auto = 1,
        Instant = 2,
    }

    /// <summary>
    /// Values run 0 to 6, with TXT as the default. ToString() returns the upper-case identifier, so
    /// ExportFileType.XLSX.ToString() is "XLSX".
    /// </summary>
    public enum ExportFileType
    {
        TXT = 0,
        JSON = 1,
        XML = 2,
        CSV = 3,
        XLSX = 4,
        PDF = 5,
        HWP = 6,
    }

    /// <summary>
    /// 미완료 is 0, so a new value starts as not complete. Both Descriptions narrow the status to
    /// output of termination data after disposal.
    /// </summary>
    public enum ExportStatus
    {
        [Display(Name = "미완료", GroupName = "없음", Prompt = "", Description = "폐기 후 해지자료 출력 미완료")]
        미완료 = 0,
        [Display(Name = "완료", GroupName = "없음", Prompt = "", Description = "폐기 후 해지자료 출력 완료")]
        완료 = 1,
    }

    /// <summary>
    /// recentSevenDays is both 0 (the default value) and the member whose Description is 기본값. The
    /// other two have empty Descriptions, and the day counts appear only in Name and identifier,
    /// not in the numeric values.
    /// </summary>
    public enum ExtendedSearchDateRange
    {
        [Display(Name = "최근 7일", GroupName = "없음", Prompt = "", Description = "기본값")]
        recentSevenDays = 0,
        [Display(Name = "최근 15일", GroupName = "없음", Prompt = "", Description = "")]
        recentFifteenDays = 1,
        [Display(Name = "최근 30일", GroupName = "없음", Prompt = "", Description = "")]
        recentThirtyDays = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(FileSearchType) is 0, which is not a named member.
    /// Enum.IsDefined returns false for it, and ToString() returns "0".
    /// </summary>
    public enum FileSearchType
    {
        [Display(Name = "파일그룹 키", GroupName = "RELEASE", Prompt = "", Description = "첨부파일 저장 대상의 키")]
        FILE_GROUP_KEY = 1,
        [Display(Name = "파일 키", GroupName = "RELEASE", Prompt = "", Description = "파일 키")]
        FILE_KEY = 2,
        [Display(Name = "파일 ID", GroupName = "RELEASE", Prompt = "", Description = "파일 ID")]
        FILE_ID = 3,
    }

    /// <summary>
    /// NONE is 0 with a dashed Name, like the NONE members of GumchimRegistType and ImgOutStatus.
    /// 기간선택 is 1 and ALL is 2.
    /// </summary>
    public enum FilterSearchPeriodType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "-----")]
        NONE = 0,
        [Display(Name = "기간선택", GroupName = "RELEASE", Prompt = "", Description = "기간선택")]
        기간선택 = 1,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 2,
    }

    /// <summary>
    /// Each member is a distinct bit from 1 through 512, so sets combine with |: 공통코드 | 블록 is 1 + 8
    /// = 9. ALL is 1023, that is 2^10 - 1, all ten bits, so (value &amp; ALL) == value holds for
    /// any combination. Zero means nothing selected and has no name.
    /// </summary>
    [Flags]
    public enum FundamentalDataType
    {
        [Display(Name = "공통코드", GroupName = "RELEASE", Prompt = "", Description = "공통코드")]
        공통코드 = 1,
        [Display(Name = "사업소", GroupName = "RELEASE", Prompt = "", Description = "사업소")]
        사업소 = 2,
        [Display(Name = "검침원", GroupName = "RELEASE", Prompt = "", Description = "검침원")]
        검침원 = 4,
        [Display(Name = "블록", GroupName = "RELEASE", Prompt = "", Description = "블록")]
        블록 = 8,
        [Display(Name = "시군구", GroupName = "RELEASE", Prompt = "", Description = "시군구")]
        시군구 = 16,
        [Display(Name = "행정구역", GroupName = "RELEASE", Prompt = "", Description = "행정구역")]
        행정구역 = 32,
        [Display(Name = "기업정보", GroupName = "RELEASE", Prompt = "", Description = "기업정보")]
        기업정보 = 64,
        [Display(Name = "사업", GroupName = "RELEASE", Prompt = "", Description = "사업")]
        사업 = 128,
        [Display(Name = "사업_업체", GroupName = "RELEASE", Prompt = "", Description = "사업_업체")]
        사업_업체 = 256,
        [Display(Name = "사업_업체_타입", GroupName = "RELEASE", Prompt = "", Description = "사업_업체_타입")]
        사업_업체_타입 = 512,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 1023,
    }

    /// <summary>
    /// Members run 0 to 14 in steps of one, with ALL last at 14. Division is 0 and the default.
    /// </summary>
    [Flags]
    public enum FundamentalDataUpdateType
    {
        Division = 0,
        MeterUnitModel = 1,
        MeterUnitCaliber = 2,
        MeterMan = 3,
        Block = 4,
        CommCharge = 5,
        SiGunGu = 6,
        District = 7,
        ASCompany = 8,
        Project = 9,
        Company = 10,
        CommonCode = 11,
        InterestGroup = 12,
        CommDrop = 13,
        ALL = 14,
    }

    /// <summary>
    /// ATT_NM is 0 and the default; ATT_CD is 1.
    /// </summary>
    public enum GisAttIfType
    {
        ATT_NM = 0,
        ATT_CD = 1,
    }

    /// <summary>
    /// Keys 0 to 6 are contiguous and NONE sits apart at 99. A range check such as key &lt;=
    /// PIPE_TYPE_CODE therefore excludes NONE.
    /// </summary>
    public enum GisBaseAttKey
    {
        KEY_CODE = 0,
        BLOCK_CODE = 1,
        DEPTH_CODE = 2,
        PIPE_DIP_CODE = 3,
        PIPE_YMD_CODE = 4,
        PIPE_DEP_CODE = 5,
        PIPE_TYPE_CODE = 6,
        NONE = 99,
    }

    /// <summary>
    /// Values run 0 to 34, but 15 has no member. (GisBaseLayerKey)15 is still a legal cast, yet
    /// Enum.IsDefined returns false and ToString() gives "15". MAP_CUSTOMER_USAGE has one
    /// underscore after MAP where the others have two, which matters for any match on the "MAP__"
    /// prefix.
    /// </summary>
    public enum GisBaseLayerKey
    {
        MAP__AIR_VALVE = 0,
        MAP__CUSTOMER = 1,
        MAP__DECLINATION_VAVLE = 2,
        MAP__DECOMPRESSION_VALVE = 3,
        MAP__FIREPLUG = 4,
        MAP__FLOWMETER = 5,
        MAP__ITO_VALVE = 6,
        MAP__PIPE_LINE = 7,
        MAP__PRESSURE_FIELD = 8,
        MAP__RESERVOIR = 9,
        MAP__REVERSE_VALVE = 10,
        MAP__SMALL_BLOCK_AREA = 11,
        MAP__WATER_TOWER = 12,
        MAP__PIPE_WIDE_LINE = 13,
        MAP__PIPE_CONVEY_LINE = 14,
        MAP__PIPE_DRAIN_LINE = 16,
        MAP__PIPE_SUPPLY_LINE = 17,
        MAP__STOP_VALVE = 18,
        MAP__PRESSMETER = 19,
        MAP__PURIFICALTION_PLANT = 20,
        MAP__WATER_INTAKE_PLACE = 21,
        MAP__WATER_CATCHMENT = 22,
        MAP__PIPE_END = 23,
        MAP__PIPE_TAPER = 24,
        MAP__PUMP_CONTROL = 25,
        MAP__PIPE_DEPTH = 26,
        MAP__PIPE_MANHOLE = 27,
        MAP__S_GATE_VALVE = 28,
        MAP__SAFETY_VALVE = 29,
        MAP__DRAIN_VALVE = 30,
        MAP__SA209_VALVE = 31,
        MAP_CUSTOMER_USAGE = 32,
        MAP__PIPE_CLOSE_LINE = 33,
        MAP__BUSINESS_AREA = 34,
    }

    /// <summary>
    /// LAYER is 0 and the default; ATT is 1.
    /// </summary>
    public enum GisMappingType
    {
        LAYER = 0,
        ATT = 1,
    }

    /// <summary>
    /// DEP, YMD, DIP and TYPE share suffixes with the PIPE_*_CODE keys of GisBaseAttKey, but their
    /// numbers differ. DIP is 3 in both, but DEP is 1 here and 5 there, so
    /// (GisBaseAttKey)GisPipeLayerType.DEP gives BLOCK_CODE.
    /// </summary>
    public enum GisPipeLayerType
    {
        BASE = 0,
        DEP = 1,
        YMD = 2,
        DIP = 3,
        TYPE = 4,
    }

    /// <summary>
    /// ALL is 999 with GroupName 전체 instead of RELEASE, so it stays outside any range test over 0
    /// and 1.
    /// </summary>
    public enum GumChimFaultConditionType
    {
        [Display(Name = "정상 수전", GroupName = "RELEASE", Prompt = "", Description = "정상 수전")]
        정상수전 = 0,
        [Display(Name = "장애 수전", GroupName = "RELEASE", Prompt = "", Description = "장애 수전")]
        장애수전 = 1,
        [Display(Name = "전체 수전", GroupName = "전체", Prompt = "", Description = "전체 수전")]
        ALL = 999,
    }

    /// <summary>
    /// NONE is 0 and the default; 금일 is 1 and 직전 is 2.
    /// </summary>
    public enum GumChimHistory
    {
        [Display(Name = "해당없음", GroupName = "RELEASE", Prompt = "", Description = "해당없음")]
        NONE = 0,
        [Display(Name = "금일", GroupName = "RELEASE", Prompt = "", Description = "금일")]
        금일 = 1,
        [Display(Name = "직전", GroupName = "RELEASE", Prompt = "", Description = "직전")]
        직전 = 2,
    }

    /// <summary>
    /// Carries no DisplayAttribute. 전체 is 0 here, while in GumchimPeriod 전체 is 999 and 0 means 매월.
    /// Casting between the two therefore shifts meaning: 짝수_매월 is 1, which is 홀수 in GumchimPeriod.
    /// </summary>
    public enum GumChimPeriodCondition
    {
        전체 = 0,
        짝수_매월 = 1,
        홀수_매월 = 2,
    }

    /// <summary>
    /// Starts at 1, so 0 is not a member and default(GumJugi) is unnamed.
    /// </summary>
    public enum GumJugi
    {
        [Display(Name = "매월", GroupName = "RELEASE", Prompt = "", Description = "매월")]
        매월 = 1,
        [Display(Name = "격월", GroupName = "RELEASE", Prompt = "", Description = "격월")]
        격월 = 2,
    }

    /// <summary>
    /// Bit flags where Weekend is 6, the OR of Saturday (2) and Sunday (4). HasFlag(Weekend) is
    /// true only when both bits are set. Weekdays | Weekend is 7, every defined bit.
    /// </summary>
    [Flags]
    public enum GumchimDayOfWeek
    {
        [Display(Name = "평일", GroupName = "RELEASE", Prompt = "", Description = "평일")]
        Weekdays = 1,
        [Display(Name = "토요일", GroupName = "RELEASE", Prompt = "", Description = "토요일")]
        Saturday = 2,
        [Display(Name = "일요일", GroupName = "RELEASE", Prompt = "", Description = "일요일")]
        Sunday = 4,
        [Display(Name = "주말", GroupName = "RELEASE", Prompt = "", Description = "주말")]
        Weekend = 6,
    }

    /// <summary>
    /// 알수없음 is 0, so an unset value reads as unknown rather than as either reading method.
    /// </summary>
    public enum GumchimKind
    {
        알수없음 = 0,
        스마트검침 = 1,
        수기검침 = 2,
    }

    /// <summary>
    /// 전체 is 999, well outside the 0 to 2 range of the concrete periods, so a test such as value
    /// &lt;= 짝수 excludes it.
    /// </summary>
    public enum GumchimPeriod
    {
        [Display(Name = "매월", GroupName = "RELEASE", Prompt = "", Description = "검침주기:매월")]
        매월 = 0,
        [Display(Name = "홀수월", GroupName = "RELEASE", Prompt = "", Description = "검침주기:홀수")]
        홀수 = 1,
        [Display(Name = "짝수월", GroupName = "RELEASE", Prompt = "", Description = "검침주기:짝수")]
        짝수 = 2,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "검침주기:전체")]
        전체 = 999,
    }

    /// <summary>
    /// The Client member displays as PC: the Name attribute, not the identifier, carries the label.
    /// </summary>
    public enum GumchimRegistType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
        [Display(Name = "PC", GroupName = "RELEASE", Prompt = "", Description = "PC")]
        Client = 1,
        [Display(Name = "Mobile", GroupName = "RELEASE", Prompt = "", Description = "Mobile")]
        Mobile = 2,
        [Display(Name = "일괄등록", GroupName = "RELEASE", Prompt = "", Description = "일괄등록")]
        일괄등록 = 3,
    }

    /// <summary>
    /// Starts at 1, so default(HalfYearType) is 0, which is not a named member.
    /// </summary>
    public enum HalfYearType
    {
        [Display(Name = "상반기", GroupName = "RELEASE", Prompt = "", Description = "상반기()")]
        상반기 = 1,
        [Display(Name = "하반기", GroupName = "RELEASE", Prompt = "", Description = "하반기()")]
        하반기 = 2,
    }

    /// <summary>
    /// 정상 is 0 and the default. 실패 (2) is kept separate from 비정상 (1).
    /// </summary>
    public enum HealthItemStatus
    {
        정상 = 0,
        비정상 = 1,
        실패 = 2,
    }

    /// <summary>
    /// Two states only; 정상 is 0 and the default.
    /// </summary>
    public enum HealthServiceStatus
    {
        정상 = 0,
        다운 = 1,
    }

    /// <summary>
    /// Values are grouped by tens, and the names in each group share a prefix: 11-18 reports, 21-22
    /// FINAL, 31-35 alarms, 41-43 REPORT_PATTERN, 51-55 RELAY_SUYONGGA, 61-66 comm and drop, then
    /// 71, 81-82 and 91. REGULAR_MI stands alone at 0. Integer division by 10 gives the group, e.g.
    /// RELAY_SUYONGGA_METER_MAP is 53 and 53 / 10 = 5.
    /// </summary>
    public enum HisDataKind
    {
        REGULAR_MI = 0,
        REPORT_HH_MAKE = 11,
        REPORT_HH_UPDATE = 12,
        REPORTADD_HH_MAKE = 13,
        REPORTADD_HH_UPDATE = 14,
        REPORT_DD_MAKE = 15,
        REPORT_DD_UPDATE = 16,
        PROJECT_COMPANY_REPORT_DD = 17,
        REPORT_MM_MAKE = 18,
        FINAL_HH = 21,
        FINAL_DD = 22,
        ABNORMAL_USAGE = 31,
        DEVICE_ALARM_HH = 32,
        DEVICE_ALARM_DD = 33,
        COMPANY_COMM_ALARM_DD = 34,
        ISP_COMM_TYPE_COMM_ALARM_DD = 35,
        REPORT_PATTERN_HH = 41,
        REPORT_PATTERN_DD = 42,
        REPORT_PATTERN_MM = 43,
        RELAY_SUYONGGA_BASE = 51,
        RELAY_SUYONGGA_RM_MAP = 52,
        RELAY_SUYONGGA_METER_MAP = 53,
        RELAY_SUYONGGA_ALLOC = 54,
        RELAY_SUYONGGA_RM_STATUS = 55,
        COMM_CHARGE_TREND_MM = 61,
        COMM_OVER_ALARM_DD = 62,
        COMM_STATUS_ALARM_DD = 63,
        COMM_STATUS_ALARM_HH = 64,
        PROJECT_COMPANY_SUDDEN_DROP_DD = 65,
        PROJECT_COMPANY_SUDDEN_DROP_HH = 66,
        RM_UNIT_INFO_MM = 71,
        TAX_GUMCHIM_SEND_DD = 81,
        TAX_GUMCHIM_SEND_HH = 82,
        REF_BLOCK_USAGE_DD = 91,
    }

    /// <summary>
    /// 대상아님 is 10, leaving 2 to 9 unused. A test like status &lt;= 장애 therefore separates real
    /// hourly results from the not-applicable case.
    /// </summary>
    public enum HourlyGumchimStatus
    {
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        정상 = 0,
        [Display(Name = "장애", GroupName = "RELEASE", Prompt = "", Description = "장애")]
        장애 = 1,
        [Display(Name = "대상아님", GroupName = "RELEASE", Prompt = "", Description = "대상아님")]
        대상아님 = 10,
    }

    /// <summary>
    /// 사진저장 is 0 and the default; 사진대지 is 1.
    /// </summary>
    public enum ImgOutKind
    {
        [Display(Name = "사진저장", GroupName = "없음", Prompt = "", Description = "사진저장")]
        사진저장 = 0,
        [Display(Name = "사진대지", GroupName = "없음", Prompt = "", Description = "사진대지")]
        사진대지 = 1,
    }

    /// <summary>
    /// NONE is -1, so the default 0 is 미완료, not NONE. A value meant to start with no status must be
    /// set to NONE explicitly. ALL is 999 with GroupName 전체.
    /// </summary>
    public enum ImgOutStatus
    {
        [Display(Name = "-----", GroupName = "없음", Prompt = "", Description = "없음")]
        NONE = -1,
        [Display(Name = "미완료", GroupName = "없음", Prompt = "", Description = "출력 미완료")]
        미완료 = 0,
        [Display(Name = "완료", GroupName = "없음", Prompt = "", Description = "출력 완료")]
        완료 = 1,
        [Display(Name = "-----", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    /// <summary>
    /// Single member NONE = 0, which is also the default.
    /// </summary>
    public enum ImportentLevel
    {
        [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
    }

    /// <summary>
    /// 수용가번호 is 0 and the default; 요청일 is 1.
    /// </summary>
    public enum InstallChangeOrderType
    {
        [Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
        수용가번호 = 0,
        [Display(Name = "요청일", GroupName = "RELEASE", Prompt = "", Description = "요청일")]
        요청일 = 1,
    }

    /// <summary>
    /// GroupName STEP1 to STEP5 and Prompt, such as 2-1 시간 확인, place each error in a numbered check
    /// step; NONE alone sits in RELEASE. Members are numbered in step order. Descriptions hold
    /// guidance text, some with \r\n line breaks.
    /// </summary>
    public enum InstallCompletionInfoErrorType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
        [Display(Name = "단말기 정보 조회 미수행", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 단말기 정보 조회 미수행")]
        단말기정보조회미수행 = 1,
        /// <summary>
        /// The Description contains a {0} composite-format placeholder, so it must go through
        /// String.Format first; shown as is, the braces appear literally.
        /// </summary>
        [Display(Name = "단말기 조회 키워드 이상", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 키워드 ({0}자 이상) 입력 후 재시도")]
        단말기조회키워드이상 = 2,
        [Display(Name = "미등록 단말기 사용", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 단말기 교체후 재시도 \r\n➡\uFE0F PC Client에서 단말기 등록 후 재시도")]
        미등록단말기사용 = 3,
        [Display(Name = "다른 수용가에서 사용중인 단말기", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 다른 수용가에서 사용중인 단말기")]
        다른수용가에서사용중인단말기 = 4,
        /// <summary>
        /// This member and the next share the Description format 스캔/통신정보: [{0}], so only Name and
        /// value tell them apart.
        /// </summary>
        [Display(Name = "스캔 정보 포맷 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "스캔/통신정보: [{0}]")]
        스캔정보포맷오류 = 5,
        [Display(Name = "스캔 정보 / QR 코드 / NFC 통신 포맷 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "스캔/통신정보: [{0}]")]
        스캔정보_QR코드_NFC통신포맷오류 = 6,
        /// <summary>
        /// Also a format string: {0} must be filled before display.
        /// </summary>
        [Display(Name = "기타 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 재시도 후 반복 시, \r\n기술지원 연락({0})")]
        기타오류_STEP1 = 7,
        [Display(Name = "단말기 타입 불일치", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 단말기교체후 재시도 \r\n➡\uFE0F'확인후 그대로 진행' 클릭 후 진행")]
        단말기타입불일치 = 8,
        [Display(Name = "서버로 수신된 데이터 없음", GroupName = "STEP2", Prompt = "2-0 통신 시험", Description = "단말기 교체, 혹은 리셋 후 재시도 ➡\uFE0F '증적 작업사진' 1장이상 등록 후 '설치보류/AS점검 저장'")]
        서버로수신된데이터없음 = 9,
        /// <summary>
        /// Same Description as 서버로수신된데이터없음 (9), distinguished only by Name and value.
        /// </summary>
        [Display(Name = "기타 오류", GroupName = "STEP2", Prompt = "2-0 통신 시험", Description = "단말기 교체, 혹은 리셋 후 재시도 ➡\uFE0F '증적 작업사진' 1장이상 등록 후 '설치보류/AS점검 저장'")]
        기타오류_STEP2 = 10,
        /// <summary>
        /// The 12-hour threshold here and the 1-hour one below appear only in Name text; no value
        /// in this type encodes them.
        /// </summary>
        [Display(Name = "(서버)수신 시간 이상(12시간 초과)", GroupName = "STEP2", Prompt = "2-1 시간 확인", Description = "➡\uFE0F 현재 아닌, 이전 시험/통신 확인 건 우려 ➡\uFE0F 단말기 교체, 혹은 리셋 후 재시도")]
        수신시간이상 = 11,
        [Display(Name = "검침(리셋) 시간 이상(1시간 초과)", GroupName = "STEP2", Prompt = "2-1 시간 확인", Description = "➡\uFE0F 현재 아닌, 공장 시험/다른 시험 확인 건 우려 ➡\uFE0F 단말기 교체, 혹은 리셋 후 재시도")]
        검침_리셋시간이상 = 12,
        [Display(Name = "서버 수신 데이터에 검침값 없음", GroupName = "STEP2", Prompt = "2-2 검침값 확인", Description = "➡\uFE0F 계량기 결선 확인, 혹은 리셋 후 재시도 ➡\uFE0F 계량기 고장 확인")]
        서버수신데이터에검침값없음 = 13,
        [Display(Name = "현장 지침 미입력", GroupName = "STEP2", Prompt = "2-2 검침값 확인", Description = "➡\uFE0F 현장 계량기 지침값 확인 후 입력")]
        현장지침미입력 = 14,
        [Display(Name = "시험/요금시스템 기물번호 불일치", GroupName = "STEP2", Prompt = "2-3 계량기 기물번호 확인", Description = "➡\uFE0F 해당수전의 계량기 위치 재확인 ➡\uFE0F '확인 후 그대로 진행' 클릭 후 진행")]
        시험_요금시스템기물번호불일치 = 15,
        [Display(Name = "좌표 정보 오류", GroupName = "STEP3", Prompt = "3-1 좌표 확인", Description = "➡\uFE0F 지도위치 조정으로 좌표 재설정")]
        좌표정보오류 = 16,
        [Display(Name = "주소/좌표의 타지역 설정", GroupName = "STEP3", Prompt = "3-1 좌표 확인", Description = "➡\uFE0F 지도위치 조정으로 좌표 재설정")]
        주소_좌표의타지역설정 = 17,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "4 작업사진 등록", Description = "➡\uFE0F 작업사진 미등록")]
        작업사진미등록 = 18,
        [Display(Name = "증적사진 미등록", GroupName = "STEP4", Prompt = "4 작업사진 등록", Description = "➡\uFE0F 증적사진 미등록")]
        증적사진미등록 = 19,
        [Display(Name = "작업/증적사진 미등록", GroupName = "STEP4", Prompt = "4 작업사진 등록", Description = "➡\uFE0F 작업/증적사진 미등록")]
        작업증적사진미등록 = 20,
        [Display(Name = "장애사유 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 장애사유 미등록")]
        장애사유미등록 = 21,
        [Display(Name = "특이사항 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 특이사항 미등록")]
        특이사항미등록 = 22,
        [Display(Name = "특이내용 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 특이내용 미등록")]
        특이내용미등록 = 23,
        [Display(Name = "단말기회수여부 미등록", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기회수여부 미등록")]
        단말기회수여부미등록 = 24,
        [Display(Name = "단말기반납처 미등록", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기반납처 미등록")]
        단말기반납처미등록 = 25,
        [Display(Name = "단말기반납처 미입력(직접입력)", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기반납처 미입력(직접입력)")]
        단말기반납처미입력_직접입력 = 26,
    }

    /// <summary>
    /// Display Order 1 to 4 equals each numeric value, so sorting by Order or by value gives the
    /// same list. 0 is not a member.
    /// </summary>
    public enum IsMeterUnitRecall
    {
        [Display(Name = "회수미확인", GroupName = "RELEASE", Prompt = "", Description = "회수미확인", Order = 1)]
        회수_미확인 = 1,
        [Display(Name = "회수완료", GroupName = "RELEASE", Prompt = "", Description = "회수완료", Order = 2)]
        회수_완료 = 2,
        [Display(Name = "폐기처리(불용)", GroupName = "RELEASE", Prompt = "", Description = "폐기처리(불용) / 재사용 불가", Order = 3)]
        폐기처리_불용 = 3,
        [Display(Name = "폐기처리(분실)", GroupName = "RELEASE", Prompt = "", Description = "폐기처리(분실) / 회수 불가", Order = 4)]
        폐기처리_분실 = 4,
    }
}
