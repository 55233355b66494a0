using System;
using System.ComponentModel.DataAnnotations;

// 이상 감지 유형 및 사용자 계정 레벨 구분값 정의
namespace LanvoRix
{
    /// <summary>
    /// Values are not in declaration order and 7 and 9 are unused; stored codes depend on these
    /// numbers, so keep them when reordering.
    /// </summary>
    public enum AbnormalUsedType
    {
        [Display(Name = "누수의심-연속사용", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "시단위 사용량이, 지정 기간동안 연속으로, 기준 사용량 초과로 발생하는지 감지")]
        CONTINUE = 0	//연속사용	- 누수추정	과다사용 확인	시단위 사용량이, 지정 기간동안 연속으로, 기준 사용량 초과로 발생하는지 감지
        ,
        [Display(Name = "장기 미사용", GroupName = "사용량/지침 이상"
    , Prompt = "계량기 고장, 기타장애 현장 확인", Description = "시단위 사용량이, 지정 기간동안 연속으로, 기준 사용량 이하로 발생하는지 감지")]
        ZERO_USE = 1	//연속 미사용	- 사용량/지침 이상	계량기 고장, 기타장애 현장 확인	시단위 사용량이, 지정 기간동안 연속으로, 기준 사용량 이하로 발생하는지 감지
        ,
        [Display(Name = "검침값 '0'수신", GroupName = "사용량/지침 이상"
    , Prompt = "계량기/원격단말기 고장 확인", Description = "시단위 검침값이, 지정 기간동안 연속으로, 지침값 '0'으로 고정인지 감지")]
        ZERO_GUMCHIM = 2	//지침값 '0' 수신	- 사용량/지침 이상	계량기/원격단말기 고장 확인	시단위 검침값이, 지정 기간동안 연속으로, 지침값 '0'으로 고정인지 감지
        ,
        [Display(Name = "역류 의심", GroupName = "사용량/지침 이상"
    , Prompt = "계량기 교체, 역류이상 현장 확인", Description = "시단위 사용량이, 지정 기간동안 연속으로, 음수 사용량이 발생하는지 감지")]
        REFLUX = 4	//역기류 의심	- 사용량/지침 이상	계량기 교체, 역류이상 현장 확인	시단위 사용량이, 지정 기간동안 연속으로, 음수 사용량이 발생하는지 감지
        ,
        [Display(Name = "고정 지침값", GroupName = "사용량/지침 이상"
    , Prompt = "계량기/원격단말기 고장 확인", Description = "시단위 검침값이, 지정 기간동안 연속으로, '0'아닌, 동일 지침이 검침되는지 감지")]
        FIX_GUMCHIM = 3	//동일지침 수신	- 사용량/지침 이상	계량기/원격단말기 고장 확인	시단위 검침값이, 지정 기간동안 연속으로, '0'아닌, 동일 지침이 검침되는지 감지
        ,
        [Display(Name = "고정 사용량", GroupName = "사용량/지침 이상"
    , Prompt = "계량기/원격단말기 고장 확인", Description = "시단위 사용량이, 지정 기간동안 연속으로, '0'아닌, 동일 사용량이 검침되는지 감지")]
        FIX_USE = 5	//동일사용량 수신	- 사용량/지침 이상	계량기/원격단말기 고장 확인	시단위 사용량이, 지정 기간동안 연속으로, '0'아닌, 동일 사용량이 검침되는지 감지
        ,
        [Display(Name = "과다사용-최근대비", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "최근 지정 개월기간, 일평균 누적 사용량 기준이, 금월 누적 사용량 대비 과다 사용량 인지 감지")]
        RECENT_MONTH_OVER = 6	//연속 이월의 사용량 과다	- 누수추정	과다사용 확인	최근 지정 개월기간, 일평균 누적 사용량 기준이, 금월 누적 사용량 대비 과다 사용량 인지 감지
        ,
        [Display(Name = "과다사용-동월평균", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "최근 지정 연도동안, 동월 일평균 누적 사용량 기준이, 금월 누적 사용량 대비 과다 사용량 인지 감지")]
        SAME_MONTH_OVER = 8	//동월평균 사용량 초과	- 누수추정	과다사용 확인	최근 지정 연도동안, 동월 일평균 누적 사용량 기준이, 금월 누적 사용량 대비 과다 사용량 인지 감지
        ,
        [Display(Name = "누수의심-패턴(일)", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "일단위 사용량이, 지정 기간동안 연속으로, 패턴 유효범위를 이탈하는지 감지")]
        DA_PATTERN_OVER = 10	//일단위 사용량 패턴 이탈	- 누수추정	과다사용 확인	일단위 사용량이, 지정 기간동안 연속으로, 패턴 유효범위를 이탈하는지 감지
        ,
        [Display(Name = "누수의심-패턴(시)", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "시단위 사용량이, 지정 기간동안 연속으로, 패턴 유효범위를 이탈하는지 감지")]
        HO_PATTERN_OVER = 11	//시단위 사용량 패턴 이탈	- 누수추정	과다사용 확인	시단위 사용량이, 지정 기간동안 연속으로, 패턴 유효범위를 이탈하는지 감지
        ,
        [Display(Name = "공용/호별합 불일치", GroupName = "누수추정 이상"
    , Prompt = "옥내누수 점검, 일부 호실 원격 비대상,일부 호실 원격 통신장애 점검", Description = "공용(메인) 수전의 일단위 사용량이, 개별(호별) 수전의 일단위 사용량합 대비 유효범위인지 감지")]
        DISCORD_MAIN_PRIV = 12	//공용/호별합(Main-Priv) 사용량 불일치	- 누수추정	옥내누수 점검, 일부 호실 원격 비대상,일부 호실 원격 통신장애 점검	공용(메인) 수전의 일단위 사용량이, 개별(호별) 수전의 일단위 사용량합 대비 유효범위인지 감지
        ,
        [Display(Name = "비정상 사용량(일)", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "일단위 사용량이, 지정 기간내에, 구경 대비 비정상 사용량이 발생한 적이 있는지 감지")]
        OVER_USE_DAY = 13	//일단위 과다사용	- 누수추정	과다사용 확인	일단위 사용량이, 지정 기간내에, 구경 대비 비정상 사용량이 발생한 적이 있는지 감지
        ,
        [Display(Name = "비정상 사용량(시)", GroupName = "누수추정 이상"
    , Prompt = "과다사용 확인", Description = "시단위 사용량이, 지정 기간내에, 구경 대비 비정상 사용량이 발생한 적이 있는지 감지")]
        OVER_USE_HOUR = 14	//시단위 과다사용	- 누수추정	과다사용 확인	시단위 사용량이, 지정 기간내에, 구경 대비 비정상 사용량이 발생한 적이 있는지 감지

        ,
        [Display(Name = "-----", GroupName = ""
    , Prompt = "", Description = "없음")]
        NONE = -1	//없음

            ,
        [Display(Name = "직접입력", GroupName = ""
            , Prompt = "", Description = "")]
        WRITE = 900 //직접입력
    }

    /// <summary>
    /// Ranges are whole days with no gap: 1–3, 4–29, then 30 and above.
    /// </summary>
    public enum AbnormalContinuousStatus
    {
        [Display(Name = "1~3일", GroupName = "없음"
            , Prompt = "", Description = "1~3일")]
        OneToThreeDay = 1  //1~3일
    ,
        [Display(Name = "4~29일", GroupName = "없음"
            , Prompt = "", Description = "4~29일")]
        FourToTwentyNineDays = 2 //4~29일
    ,
        [Display(Name = "30일 이상", GroupName = "없음"
            , Prompt = "", Description = "30일 이상")]
        MoreThanThirtyDays = 3 //30일 이상
    }

    public enum AbnormalStatus
    {
        /// <summary>
        /// Member names are the Korean labels themselves, so ToString and enum parsing of stored
        /// text use these identifiers.
        /// </summary>
        [Display(Name = "정상", GroupName = "RELEASE"
            , Prompt = "", Description = "정상")]
        정상 = 0  //정상
    ,
        [Display(Name = "이상", GroupName = "RELEASE"
            , Prompt = "", Description = "이상")]
        이상 = 1 //이상
    }

    /// <summary>
    /// Zero means no reason, so an unset field reads as NONE.
    /// </summary>
    public enum AbnormalReason
    {
        [Display(Name = "없음", GroupName = "RELEASE"
            , Prompt = "", Description = "없음")]
        NONE = 0	//없음

    ,
        [Display(Name = "설치지침 이상", GroupName = "RELEASE"
            , Prompt = "", Description = "설치지침 이상")]
        설치지침이상 = 1	//설치지침 이상

    ,
        [Display(Name = "구경 이상", GroupName = "RELEASE"
            , Prompt = "", Description = "구경 이상")]
        구경이상 = 2	//구경 이상

    ,
        [Display(Name = "철거지침 이상", GroupName = "RELEASE"
            , Prompt = "", Description = "철거지침 이상")]
        철거지침이상 = 3	//철거지침 이상

    ,
        [Display(Name = "사용량 이상(과다)", GroupName = "RELEASE"
            , Prompt = "", Description = "사용량 이상(과다)")]
        사용량이상_과다 = 4	//사용량 이상(과다)

    ,
        [Display(Name = "사용량 이상(과소)", GroupName = "RELEASE"
            , Prompt = "", Description = "사용량 이상(과소)")]
        사용량이상_과소 = 5	//사용량 이상(과소)
    }


    /// <summary>
    /// 사용자 계정 레벨 구분 정의
    /// </summary>
    [Flags]
    public enum AccountLevel : int  //사용자 계정 레벨 구분
    {
        /// <summary>
        /// Each level is a single distinct bit so combinations never collide; DEBUG sits at bit 11
        /// (2048), leaving room for new levels between.
        /// </summary>
        OPERATOR = 1	      //1  : 운영자(read-only)
        , MANAGER = 2	      //2  : 관리자(망분리,과금,정책,태그 등록 등 메뉴만 활성화)
        , MAINTENANCE = 4      //4  : 유지보수

        , DEBUG = 2048	      //2048：사양서 외 추가 기능 및 테스트
    }
}
