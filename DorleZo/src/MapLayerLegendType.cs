/*
 * Lists map layer legend kinds, and each member carries a Display attribute with a Korean name and
 * description. Every member has GroupName RELEASE and an empty Prompt. NONE comes first, so it has
 * the value zero and is the default.
 */
using System.ComponentModel.DataAnnotations;
namespace DorleZo;


public enum MapLayerLegendType
{
    [Display(Name = "해당없음", GroupName = "RELEASE", Prompt = "", Description = "기본값")]
    NONE,
    [Display(Name = "사업", GroupName = "RELEASE", Prompt = "", Description = "사업")]
    PROJECT,
    [Display(Name = "구축사", GroupName = "RELEASE", Prompt = "", Description = "구축사")]
    VENDOR,
    [Display(Name = "설치현황", GroupName = "RELEASE", Prompt = "", Description = "설치현황")]
    INSTALLSTATUS,
    [Display(Name = "구축현황", GroupName = "RELEASE", Prompt = "", Description = "구축현황")]
    BUILDSTATUS,
    [Display(Name = "통신 타입", GroupName = "RELEASE", Prompt = "", Description = "통신타입")]
    COM_TYPE,
    [Display(Name = "프로토콜 타입", GroupName = "RELEASE", Prompt = "", Description = "프로토콜타입")]
    PROTOCOL_TYPE,
    [Display(Name = "사업대상구분", GroupName = "RELEASE", Prompt = "", Description = "사업대상구분")]
    PROJECT_TARGET,
    [Display(Name = "수용가정보", GroupName = "RELEASE", Prompt = "", Description = "수용가정보")]
    SUYONGGA_INFO,
    [Display(Name = "단말기작업진행상황판", GroupName = "RELEASE", Prompt = "", Description = "단말기작업진행상황판")]
    REMOTEUNIT_WORK_BOARD,
    [Display(Name = "계량기작업종합정보", GroupName = "RELEASE", Prompt = "", Description = "계량기작업종합정보")]
    METERUNIT_WORK_BOARD,
    /// <summary>
    /// Values are implicit and follow declaration order, so adding a member in the middle shifts
    /// every value after it.
    /// </summary>
    [Display(Name = "유수율연계분석", GroupName = "RELEASE", Prompt = "", Description = "유수율연계분석")]
    ANALYZE_REVENUE_WATER_RATE,
}
