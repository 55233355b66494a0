/*
 * Lists three map-point actions; each carries Display metadata whose name and description text
 * match and whose group is RELEASE.
 */
using System.ComponentModel.DataAnnotations;
using LanvoRix;
using FensaTia;

namespace ObvoTo;

public enum MapPointActionType
{
    [Display(Name = "로드뷰", GroupName = "RELEASE", Prompt = "", Description = "로드뷰")]
    RoadView,
    [Display(Name = "주소보기", GroupName = "RELEASE", Prompt = "", Description = "주소보기")]
    ShowAddress,
    [Display(Name = "표고확인", GroupName = "RELEASE", Prompt = "", Description = "표고확인")]
    CheckElevation,
}
