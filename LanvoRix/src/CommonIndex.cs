/*
 * Names the common-code indexes, grouped by region into customer, remote-unit/meter, common,
 * mobile and job-execution codes. For most members the Display Name is the member name and the
 * Description gives the Korean label. Values are fixed numbers with gaps, so a member's position
 * says nothing about its index. NONE is 0, and UNKNOWN (900) and ALL (999) lie outside the code
 * ranges.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 공통코드 인덱스(관리기관 별로 번호가 다를 수 있음), 공통코드 SearchType = 인덱스(0)으로 검색 가능
/// </summary>
public enum CommonIndex
{
    /// <summary>
    /// NONE is 0, so default(CommonIndex) and unset numeric fields resolve to NONE. Casting an
    /// unlisted number such as 3 gives an unnamed value that Enum.IsDefined rejects.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
    ///<summary>-----: 사용되지 않는 경우</summary>
    NONE = 0,

    #region 수용가관리
    /// <summary>
    /// The Description says this city code comes from the billing system and differs from
    /// administrative city/county codes, so values from the two sources cannot be assumed to match.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "CityCD", GroupName = "RELEASE", Prompt = "", Description = "요금정보시스템의 시코드(행정구역의 시/군코드와 다름, 수용가검색 시군군 항목)")]
    CityCD = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "BunGu", GroupName = "RELEASE", Prompt = "", Description = "분구정보")]
    BunGu = 4,
    #endregion

    #region 원격단말기/계량기
    /// <summary>버전 2024.1.10에서 변경</summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterKind", GroupName = "RELEASE", Prompt = "", Description = "계량기 구분")]
    MeterKind = 11,

    /// <summary>버전 2024.1.10에서 변경</summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterType", GroupName = "RELEASE", Prompt = "", Description = "계량기 타입")]
    MeterType = 12,

    /// <summary>
    /// Index 13 is skipped here, as are 16, 23 and 28–32 further down. Each number is a fixed index
    /// rather than a count, so a new member must take an unused number.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "JojungCD", GroupName = "RELEASE", Prompt = "", Description = "조정코드")]
    JojungCD = 14,
    [System.ComponentModel.DataAnnotations.Display(Name = "UpJong", GroupName = "RELEASE", Prompt = "", Description = "업종코드")]
    UpJong = 15,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterNote", GroupName = "RELEASE", Prompt = "", Description = "계량기작업메모")]
    MeterNote = 17,
    [System.ComponentModel.DataAnnotations.Display(Name = "BuildType", GroupName = "RELEASE", Prompt = "", Description = "수용가시설타입")]
    BuildType = 18,
    [System.ComponentModel.DataAnnotations.Display(Name = "FrozenBurstReason", GroupName = "RELEASE", Prompt = "", Description = "동파사유")]
    FrozenBurstReason = 19,
    [System.ComponentModel.DataAnnotations.Display(Name = "LaggingType", GroupName = "RELEASE", Prompt = "", Description = "보온재타입")]
    LaggingType = 20,
    [System.ComponentModel.DataAnnotations.Display(Name = "IcedBeforeMeterType", GroupName = "RELEASE", Prompt = "", Description = "동파 전 계량기타입")]
    IcedBeforeMeterType = 21,
    [System.ComponentModel.DataAnnotations.Display(Name = "IcedAfterMeterType", GroupName = "RELEASE", Prompt = "", Description = "동파 후 계량기타입")]
    IcedAfterMeterType = 22,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterAddInfo", GroupName = "RELEASE", Prompt = "", Description = "계량기추가정보")]
    MeterAddInfo = 24,
    [System.ComponentModel.DataAnnotations.Display(Name = "WorkDivision", GroupName = "RELEASE", Prompt = "", Description = "작업구분")]
    WorkDivision = 25,
    [System.ComponentModel.DataAnnotations.Display(Name = "WorkReason", GroupName = "RELEASE", Prompt = "", Description = "작업사유")]
    WorkReason = 26,
    /// <summary>
    /// WorkReason (26) and WorkReason2 (27) share the Description "작업사유", so only the Name or the
    /// value tells them apart when labels are listed.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "WorkReason2", GroupName = "RELEASE", Prompt = "", Description = "작업사유")]
    WorkReason2 = 27,
    [System.ComponentModel.DataAnnotations.Display(Name = "RmUnitMngNote", GroupName = "RELEASE", Prompt = "", Description = "원격단말 작업메모")]
    RmUnitMngNote = 33,
    [System.ComponentModel.DataAnnotations.Display(Name = "GumchimCode", GroupName = "RELEASE", Prompt = "", Description = "검침코드")]
    GumchimCode = 36,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterSMS", GroupName = "RELEASE", Prompt = "", Description = "계량기 SMS")]
    MeterSMS = 41,
    /// <summary>
    /// From here the indexes jump to 51, 61, 71–72 and 81–88 rather than running on from 41.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "AlarmThreshold", GroupName = "RELEASE", Prompt = "", Description = "알람 임계설정")]
    AlarmThreshold = 51,
    [System.ComponentModel.DataAnnotations.Display(Name = "SdcConfirmCode", GroupName = "RELEASE", Prompt = "", Description = "취약계층 확인코드")]
    SdcConfirmCode = 61,
    [System.ComponentModel.DataAnnotations.Display(Name = "RmUnitRecallLocation", GroupName = "RELEASE", Prompt = "", Description = "단말 회수처")]
    RmUnitRecallLocation = 71,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterUnitRecallLocation", GroupName = "RELEASE", Prompt = "", Description = "계량기 회수처")]
    MeterUnitRecallLocation = 72,
    [System.ComponentModel.DataAnnotations.Display(Name = "InstallCancelReason", GroupName = "RELEASE", Prompt = "", Description = "설치취소사유")]
    InstallCancelReason = 81,
    [System.ComponentModel.DataAnnotations.Display(Name = "AsFaultReason", GroupName = "RELEASE", Prompt = "", Description = "AS 장애사유")]
    AsFaultReason = 82,
    [System.ComponentModel.DataAnnotations.Display(Name = "InstallChangeReason", GroupName = "RELEASE", Prompt = "", Description = "설치이전사유")]
    InstallChangeReason = 83,
    [System.ComponentModel.DataAnnotations.Display(Name = "JobCancelReason", GroupName = "RELEASE", Prompt = "", Description = "작업취소사유")]
    JobCancelReason = 84,
    [System.ComponentModel.DataAnnotations.Display(Name = "AsType", GroupName = "RELEASE", Prompt = "", Description = "AS 타입")]
    AsType = 85,
    [System.ComponentModel.DataAnnotations.Display(Name = "AsWarrantyClaim", GroupName = "RELEASE", Prompt = "", Description = "AS 장애사유 처리항목")]
    AsWarrantyClaim = 86,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterReplaceReason", GroupName = "RELEASE", Prompt = "", Description = "계량기교체사유코드")]
    MeterReplaceReason = 87,
    [System.ComponentModel.DataAnnotations.Display(Name = "MeterInstallDivision", GroupName = "RELEASE", Prompt = "", Description = "계량기설치구분코드")]
    MeterInstallDivision = 88,
    #endregion

    #region 공통
    /// <summary>
    /// GlobalSetting (91) opens the consecutive indexes 91–94, which are spread over the common,
    /// mobile and job-execution regions.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "GlobalSetting", GroupName = "RELEASE", Prompt = "", Description = "전역 세팅값")]
    GlobalSetting = 91,
    #endregion

    #region 모바일
    /// <summary>
    /// The Description concerns whether mobile work photos are deleted after sending. The enum
    /// itself holds only the index 92, not the yes/no setting.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "ImageSaveYN", GroupName = "RELEASE", Prompt = "", Description = "모바일 작업 사진 전송 후 삭제여부")]
    ImageSaveYN = 92,
    #endregion

	#region 작업수행
	[System.ComponentModel.DataAnnotations.Display(Name = "AgencyCode", GroupName = "RELEASE", Prompt = "", Description = "대행업체")]
	AgencyCode = 93,
	[System.ComponentModel.DataAnnotations.Display(Name = "BuildingUse", GroupName = "RELEASE", Prompt = "", Description = "건물용도")]
	BuildingUse = 94,
	#endregion

	/// <summary>
	/// Apart from NONE, UNKNOWN is the only member whose Display Name is not its member name. Its
	/// value 900 stays clear of the real indexes, which end at 94.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "미지정타입", GroupName = "RELEASE", Prompt = "", Description = "미지정타입")]
    UNKNOWN = 900,

    /// <summary>
    /// ALL uses 999, the same number as ALL in CommonCodeInnerType, CommonCodeType and
    /// CommunicationAbnormalType, so the "everything" choice shares one value across these enums.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "ALL", GroupName = "RELEASE", Prompt = "", Description = "ALL")]
    ALL = 999
}
