using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>매니퍼스트 공통코드 검색: 공통코드 검색 기준(CommonCodeSearchType)</para>
/// <para>인덱스/항목명(표시)/항목설명/내부관리코드</para>
/// </summary>
public enum CommonCodeSearchType
{
    /// <summary>
    /// 공통코드 검색 기준(SearchType): 인덱스-0
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "인덱스", GroupName = "RELEASE", Prompt = "", Description = "인덱스")]
    인덱스 = 0,
    
    /// <summary>
    /// 공통코드 검색 기준(SearchType): 항목명-1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "항목명(표시명)", GroupName = "RELEASE", Prompt = "", Description = "항목명(표시명)")]
    항목명 = 1,

    /// <summary>
    /// 공통코드 검색 기준(SearchType): 항목코드-2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "항목코드", GroupName = "RELEASE", Prompt = "", Description = "항목코드")]
    항목코드 = 2,

    /// <summary>
    /// 공통코드 검색 기준(SearchType): 항목설명-3
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "항목설명", GroupName = "RELEASE", Prompt = "", Description = "항목설명")]
    항목설명 = 3,

    /// <summary>
    /// 공통코드 검색 기준(SearchType): 내부관리코드-4
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "내부관리코드", GroupName = "RELEASE", Prompt = "", Description = "내부관리코드")]
    내부관리코드 = 4,
}
