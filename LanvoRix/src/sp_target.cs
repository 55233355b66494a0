/*
 * Collects general-purpose enums: setting scopes, task and trend kinds, time units and directions,
 * UI message levels, shapes, user search fields, upload settings, validation results, company
 * kinds, start modes, state levels, drop kinds and validity status. Most members carry Display
 * label text. UiMsgType instead maps its members to XML names through XmlEnum. Start is a [Flags]
 * set whose RESTART_ members combine RESTART with one base mode. Several enums leave 0 unnamed or
 * put NONE at -1, which decides what default(T) is for each.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace LanvoRix
{
    /// <summary>
    /// The three members share names and values 0 to 2 with the first three of SettingTypeDetail,
    /// so a numeric cast into SettingTypeDetail keeps their meaning. Detail values 3 (PerUpjong)
    /// and 4 (PerMeterGu) have no counterpart here.
    /// </summary>
    public enum SettingType
    {
        [Display(Name = "전역설정", GroupName = "RELEASE", Prompt = "", Description = "전역설정")]
        Default,
        [Display(Name = "수용가별", GroupName = "RELEASE", Prompt = "", Description = "수용가별")]
        PerSuyongga,
        [Display(Name = "조건 대상 개별", GroupName = "RELEASE", Prompt = "", Description = "조건 대상 개별")]
        PerUpjongMetergu,
    }

    public enum SettingTypeDetail
    {
        [Display(Name = "전역설정", GroupName = "RELEASE", Prompt = "", Description = "전역설정")]
        Default,
        [Display(Name = "수용가별", GroupName = "RELEASE", Prompt = "", Description = "수용가별")]
        PerSuyongga,
        [Display(Name = "업종/구경", GroupName = "RELEASE", Prompt = "", Description = "업종/구경")]
        PerUpjongMetergu,
        [Display(Name = "업종", GroupName = "RELEASE", Prompt = "", Description = "업종")]
        PerUpjong,
        [Display(Name = "구경", GroupName = "RELEASE", Prompt = "", Description = "구경")]
        PerMeterGu,
    }

    public enum TaskType
    {
        /// <summary>
        /// NONE is -1, so 설치맞교환 takes 0 and the others follow as 1, 2 and 3. default(TaskType) is
        /// therefore 설치맞교환, not NONE.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
        NONE = -1,
        [Display(Name = "설치맞교환", GroupName = "RELEASE", Prompt = "", Description = "설치맞교환")]
        설치맞교환 = 0,
        [Display(Name = "설치이전", GroupName = "RELEASE", Prompt = "", Description = "설치이전")]
        설치이전,
        [Display(Name = "설치취소", GroupName = "RELEASE", Prompt = "", Description = "설치취소")]
        설치취소,
        [Display(Name = "일괄등록", GroupName = "RELEASE", Prompt = "", Description = "일괄등록")]
        일괄등록
    }

    public enum TrendType
    {
        [Display(Name = "일별", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
        일별,
        [Display(Name = "주별", GroupName = "RELEASE", Prompt = "", Description = "주별")]
        주별,
        [Display(Name = "월별", GroupName = "RELEASE", Prompt = "", Description = "월별")]
        월별,
        /// <summary>
        /// 일별, 주별 and 월별 take 0, 1 and 2 implicitly, while 연별 jumps to 100.
        /// </summary>
        [Display(Name = "연별", GroupName = "RELEASE", Prompt = "", Description = "연별")]
        연별 = 100,
    }

    /// <summary>
    /// Values start at 1, so default(TimeUnit) is 0 and names neither 일 nor 시.
    /// </summary>
    public enum TimeUnit
    {
        일 = 1,
        시 = 2,
    }

    public enum TimeBasedType
    {
        /// <summary>
        /// BeforeBaseDateTime is 0 and the default. Both labels say the base time itself is
        /// included.
        /// </summary>
        [Display(Name = "포함 이전", GroupName = "RELEASE", Prompt = "", Description = "포함 이전")]
        BeforeBaseDateTime,
        [Display(Name = "포함 이후", GroupName = "RELEASE", Prompt = "", Description = "포함 이후")]
        AfterBaseDateTime,
    }

    public enum UiMsgType
    {
        /// <summary>
        /// NONE has no XmlEnum, so XmlSerializer writes it as NONE. The other members are written
        /// and read as Info, Warning, Error and Question.
        /// </summary>
        NONE,
        [XmlEnum("Info")] INFO,
        [XmlEnum("Warning")] WARNING,
        [XmlEnum("Error")] ERROR,
        [XmlEnum("Question")] QUESTION
    }
    public enum ShapeType
    {
        /// <summary>
        /// NONE is 0 and the default; Point, Line and Polygon follow as 1 to 3.
        /// </summary>
        NONE = 0,
        Point,
        Line,
        Polygon,
    }

    public enum UserSearchType
    {
        /// <summary>
        /// The search fields are numbered 0 to 10 explicitly, with ALL at 999 and NONE at -1
        /// declared last. The default, 0, is 권한명, not NONE.
        /// </summary>
        [Display(Name = "권한명", GroupName = "RELEASE", Prompt = "", Description = "권한명")]
        권한명 = 0,
        [Display(Name = "권한대상", GroupName = "RELEASE", Prompt = "", Description = "권한대상")]
        권한대상 = 1,
        [Display(Name = "권한타입", GroupName = "RELEASE", Prompt = "", Description = "권한타입")]
        권한타입 = 2,
        [Display(Name = "사용자ID", GroupName = "RELEASE", Prompt = "", Description = "사용자ID")]
        사용자ID = 3,
        [Display(Name = "사용자명", GroupName = "RELEASE", Prompt = "", Description = "사용자명")]
        사용자명 = 4,
        [Display(Name = "전화번호", GroupName = "RELEASE", Prompt = "", Description = "전화번호")]
        전화번호 = 5,
        [Display(Name = "휴대폰번호", GroupName = "RELEASE", Prompt = "", Description = "휴대폰번호")]
        휴대폰번호 = 6,
        [Display(Name = "사업소", GroupName = "RELEASE", Prompt = "", Description = "사업소")]
        사업소 = 7,
        [Display(Name = "소속", GroupName = "RELEASE", Prompt = "", Description = "소속")]
        소속 = 8,
        [Display(Name = "업체", GroupName = "RELEASE", Prompt = "", Description = "업체")]
        업체 = 9,
        [Display(Name = "검침원 여부", GroupName = "RELEASE", Prompt = "", Description = "검침원 여부")]
        검침원여부 = 10,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999,
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,
    }

    public enum UploadType
    {
        /// <summary>
        /// 전체성공처리 is 0 and so is the default upload type.
        /// </summary>
        [Display(Name = "전체성공처리", GroupName = "RELEASE", Prompt = "", Description = "전체성공처리")]
        전체성공처리 = 0,
        [Display(Name = "부분성공처리", GroupName = "RELEASE", Prompt = "", Description = "부분성공처리")]
        부분성공처리 = 1,
    }

    public enum UploadStep
    {
        /// <summary>
        /// 사전검증요청 (0) comes before 입력요청 (1), and it is also the default step.
        /// </summary>
        [Display(Name = "사전검증 요청", GroupName = "RELEASE", Prompt = "", Description = "사전검증요청")]
        사전검증요청 = 0,
        [Display(Name = "입력 요청", GroupName = "RELEASE", Prompt = "", Description = "입력요청")]
        입력요청 = 1,
    }

    public enum UploadStatus
    {
        /// <summary>
        /// 요청 is 0 and the default; 완료 1 and 실패 2 are the two end states.
        /// </summary>
        [Display(Name = "요청", GroupName = "RELEASE", Prompt = "", Description = "요청")]
        요청 = 0,
        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
        완료 = 1,
        [Display(Name = "실패", GroupName = "RELEASE", Prompt = "", Description = "실패")]
        실패 = 2,
    }

    public enum ValidationType
    {
        /// <summary>
        /// None of these has an explicit value, so Duplicate is 0 and Success is 4.
        /// default(ValidationType) is therefore Duplicate, not Success.
        /// </summary>
        Duplicate,        // 중복
        NotAsset,         // 미보유
        Unused,        // 미사용
        DisposedOrTerminated,  // 폐기처리/중지
        Success,          // 처리성공
    }
    public enum TargetCompanyType
    {
        /// <summary>
        /// Values start at 1, so default(TargetCompanyType) is 0 and matches neither kind.
        /// </summary>
        [Display(Name = "단말기AS업체", GroupName = "RELEASE", Prompt = "", Description = "단말기AS업체")]
        단말기업체 = 1,
        [Display(Name = "계량기업체", GroupName = "RELEASE", Prompt = "", Description = "계량기업체")]
        계량기업체 = 2
    }

    /// <summary>
    /// NORMAL, PROCESS and WEB are bits 0x1, 0x8 and 0x80, and RESTART is 0x800. Each RESTART_
    /// member is RESTART | one mode: RESTART_WEB is 0x880 = 0x800 | 0x80, so both
    /// HasFlag(Start.RESTART) and HasFlag(Start.WEB) hold for it. No member is 0.
    /// </summary>
    [Flags]
    public enum Start
    {
        NORMAL = 0x00000001,
        PROCESS = 0x00000008,
        WEB = 0x00000080,
        RESTART = 0x00000800,
        RESTART_NORMAL = 0x00000801,
        RESTART_PROCESS = 0x00000808,
        RESTART_WEB = 0x000000880,
    }

    public enum StateLevel
    {
        /// <summary>
        /// GOOD is 0 and the default; CARE, BAD and OFF follow as 1 to 3.
        /// </summary>
        [Display(Name = "좋음", GroupName = "RELEASE", Prompt = "", Description = "좋음")]
        GOOD = 0,
        [Display(Name = "주의", GroupName = "RELEASE", Prompt = "", Description = "주의")]
        CARE = 1,
        [Display(Name = "나쁨", GroupName = "RELEASE", Prompt = "", Description = "긴급")]
        BAD = 2,
        [Display(Name = "꺼짐", GroupName = "RELEASE", Prompt = "", Description = "일반")]
        OFF = 3,
    }

    public enum SuddenDropType
    {
        /// <summary>
        /// Values start at 1, leaving 0 without a named member.
        /// </summary>
        수신율 = 1,
        검침율 = 2,
        통신율 = 3,
    }

    public enum ValidStatus
    {
        /// <summary>
        /// 미검증 is 0, so an unset status reads as not yet validated.
        /// </summary>
        [Display(Name = "미검증", GroupName = "RELEASE", Prompt = "", Description = "미검증")]
        미검증 = 0,
        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
        완료 = 1,
        [Display(Name = "실패", GroupName = "RELEASE", Prompt = "", Description = "실패")]
        실패 = 2,
    }
}
