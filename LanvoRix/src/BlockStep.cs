/*
 * Block levels: large is 0, medium 1 and small 2, plus 전체 at 999. BlockType numbers them the
 * reverse way, so casting between the two swaps levels.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum BlockStep
{
    [Display(Name = "대블록", GroupName = "RELEASE", Prompt = "", Description = "대블록")] 대블록 = 0,
    [Display(Name = "중블록", GroupName = "RELEASE", Prompt = "", Description = "중블록")] 중블록 = 1,
    [Display(Name = "소블록", GroupName = "RELEASE", Prompt = "", Description = "소블록")] 소블록 = 2,
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999
}
