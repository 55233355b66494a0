using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// DB의 Config_BlockType 테이블의 BLOCK_STP 컬럼에 대응
/// </summary>
public enum BlockType
{
    /// <summary>
    /// 지역관리체계
    /// </summary>
    [Display(Name = "소블록", GroupName = "RELEASE", Prompt = "", Description = "소블록()")]
    소블록 = 0,

    /// <summary>
    /// 지역관리체계
    /// </summary>
    [Display(Name = "소소블록", GroupName = "RELEASE", Prompt = "", Description = "소소블록()")]
    소소블록 = 1,

    /// <summary>
    /// 스마트관리 시스템 통합 시 재검토 필요
    /// </summary>
    [Display(Name = "중블록", GroupName = "RELEASE", Prompt = "", Description = "중블록(스마트관리 시스템 통합 시 재검토 필요)")]
    중블록 = 2,

    /// <summary>
    /// 스마트관리 시스템 통합 시 재검토 필요
    /// </summary>
    [Display(Name = "대블록", GroupName = "RELEASE", Prompt = "", Description = "대블록(스마트관리 시스템 통합 시 재검토 필요)")]
    대블록 = 3,

    /// <summary>
    /// In BlockType the smallest block is 0 and 대블록 is 3; do not mix these values with BlockStep.
    /// </summary>
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    ALL = 999
}
