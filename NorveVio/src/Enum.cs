/*
 * Defines a main filter menu enum whose Display attributes carry labels and a RELEASE or DEV
 * group, plus a bit-flag query selector.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace NorveVio;

public enum CommonMainFilterMenuType
{
    [Display(Name = nameof(사업),              GroupName = "RELEASE", Prompt = "", Description = "사업 정보")]
    사업,
    [Display(Name = nameof(사업현황), GroupName = "RELEASE", Prompt = "", Description = "사업현황 정보")]
    사업현황,
    [Display(Name = nameof(행정구역),                  GroupName = "RELEASE", Prompt = "", Description = "행정구역 정보")]
    행정구역,
    [Display(Name = nameof(검침원),     GroupName = "RELEASE", Prompt = "", Description = "검침원 정보")]
    검침원,
    [Display(Name = nameof(블록),                   GroupName = "RELEASE", Prompt = "", Description = "블록 정보")]
    블록,

    /// <summary>
    /// Unlike the other members, this one's Name is free text rather than nameof, and its group is
    /// DEV instead of RELEASE.
    /// </summary>
    [Display(Name = "테스트 메뉴",                     GroupName = "DEV", Prompt = "", Description = "디버깅용 테스트 메뉴")]
    TEST,
}

[Flags]
public enum CommunicationCostTrendAnalysisQueryType
{
    ByCommType = 1,
    ByUnitCostItem = 2,
    ByDeviceStatus = 4,

    /// <summary>
    /// ALL equals 1 | 2 | 4 = 7, so it sets every bit, because each single value is a distinct
    /// power of two.
    /// </summary>
    ALL = ByCommType | ByUnitCostItem | ByDeviceStatus,
}
