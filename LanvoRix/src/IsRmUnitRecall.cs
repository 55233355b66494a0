using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  원격검침기 회수구분
/// </summary> 
public enum IsRmUnitRecall
{
    /// <summary>
    ///  회수미확인
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "회수미확인", Order = 1, Description = "회수미확인", Prompt = "")] 회수_미확인 = 1,
    /// <summary>
    ///  회수완료
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "회수완료", Order = 2, Description = "회수완료", Prompt = "")] 회수_완료 = 2,
    /// <summary>
    ///  폐기처리(불용)
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "폐기처리(불용)", Order = 3, Description = "폐기처리(불용) / 재사용 불가", Prompt = "")] 폐기처리_불용 = 3,
    /// <summary>
    ///  폐기처리(분실)
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "폐기처리(분실)", Order = 4, Description = "폐기처리(분실) / 회수 불가", Prompt = "")] 폐기처리_분실 = 4

} // end of enum IsRmUnitRecall
