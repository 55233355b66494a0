using System.ComponentModel.DataAnnotations;


namespace LanvoRix;

/// <summary>
/// <para>공통정보: 민원현황1, 민원현황2, 민원현황3, 민원현황4</para>
/// <para>통계(민원현황) ▸ 공통코드: 민원현황 1 ▸ 민원항목 : 업무보고, 정보전달, 작업요청, 업무문의, 기타참고 선택, 공통정보 검색</para>
/// </summary>
public enum ComplaintType
{
    /// <summary>
    /// The summary says 민원현황1 leads to the complaint item choices in ComplaintItemType; NONE at 0
    /// marks an undefined type.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
    NONE = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "민원현황1", GroupName = "RELEASE", Prompt = "", Description = "민원현황1")]
    민원현황1 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "민원현황2", GroupName = "RELEASE", Prompt = "", Description = "민원현황2")]
    민원현황2 = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "민원현황3", GroupName = "RELEASE", Prompt = "", Description = "민원현황3")]
    민원현황3 = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "민원현황4", GroupName = "RELEASE", Prompt = "", Description = "민원현황4")]
    민원현황4 = 4
}
