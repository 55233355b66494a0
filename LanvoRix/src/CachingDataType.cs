/*
 * Cache kinds grouped by numeric range. Config_ tables are 1–26 with Config_All at 99, Setting_
 * tables are 101–107 with Setting_All at 199, and All is 999. No member sets Display attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// 캐싱구분
/// </summary>
public enum CachingDataType
{
    Config_BlockInfo = 1,
    Config_CommonCode = 2,
    Config_CompanyInfo = 3,
    Config_DivisionInfo = 4,
    Config_HisProjectCompanyMap = 5,
    Config_CompanyType = 6,
    Config_HisProject = 7,
    Config_LocGovCodeInfo = 8,
    Config_MetermanInfo = 9,
    Config_SiGunGuCode = 10,
    Config_UserInfo = 11,
    Config_SuyonggaInfo = 12,
    Config_RmUnitInfo = 13,
    Config_RmUnitInfoUnr = 14,
    Config_MeterUnitInfo = 15,
    Config_CommCharge = 16,
    Config_HisProjectSuyonggaMap = 17,
    Config_MeterGuDefine = 18,
    Config_SuyonggaUserFavoritesMap = 19,
    Config_SuyonggaUserFavoritesGroup = 20,
    Config_HisMeterSuyonggaMap = 21,
    Config_HisProjectSuyonggaAlloc = 22,
    Config_ModelInfo = 23,
    Config_SuyonggaNote = 24,
    /// <summary>
    /// No member holds 25, so the Config_ values are not contiguous.
    /// </summary>
    Config_AuthorityInfo = 26,

    Config_All = 99,


    Setting_LeotekDecimalSetting = 101,
    Setting_HolidayInfo = 102,
    Setting_GisAttIfMap = 103,
    Setting_GisLayerMap = 104,
    Setting_RevisionTarget = 105,
    Setting_UsageRevisionSetting = 106,
    Setting_UsageRevisionSettingModel = 107,

    /// <summary>
    /// Each group's All sits at the top of its hundred, so values below 100 are config kinds and
    /// 101–199 are setting kinds.
    /// </summary>
    Setting_All = 199,

    All = 999
}
