using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  연결,해제
/// </summary>
public enum LinkType
{
    /// <summary>
    ///  연결
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "연결", Description = "연결", Prompt = "")] 연결 = 0,
    /// <summary>
    ///  해제
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "해제", Description = "해제", Prompt = "")] 해제 = 1,


} // end of enum LinkType
