using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  ISP 사업자(통신사, 업체)
/// </summary> 
public enum IspType
{
    /// <summary>
    ///  없음
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "-----", Description = "없음", Prompt = "")]
    NONE = 0,

    /// <summary>
    ///  SKT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "SKT", Description = "SKT()", Prompt = "")] 
    SKT = 1,

    /// <summary>
    ///  KT
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "KT", Description = "KT()", Prompt = "")]
    KT = 2,

    /// <summary>
    ///  LG U+
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "LGU+", Description = "LGU+()", Prompt = "")]
    LG_UPlus = 3,

    /// <summary>
    ///  업체 직접
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "업체 직접", Description = "UDP 통신으로 데이터로거 직접 통신", Prompt = "")]
    Company_Direct = 4,

    /// <summary>
    ///  업체 경유
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "업체 경유", Description = "UDP 통신으로 업체 중계서버 경유 데이터 로거 통신", Prompt = "")]
    Company_Relay = 5


} // end of enum IspType
