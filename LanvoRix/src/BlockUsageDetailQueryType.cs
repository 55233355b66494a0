/*
 * Either 전체 (all, 0, the default) or 기간선택 (period selection, 1) for block-usage detail queries.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum BlockUsageDetailQueryType
{
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 0,
    [Display(Name = "기간선택", GroupName = "RELEASE", Prompt = "", Description = "기간선택")] 기간선택 = 1
}
