using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 계량기/단말기 종류
/// </summary>
public enum CommType
{
    /// <summary>
    /// Only LoRa has an explicit value; later members count up from it, so adding a member in the
    /// middle shifts every stored code after it.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = 0,

    /// <summary>
    /// 계량기/단말기 종류: LoRa
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "LoRa", GroupName = "RELEASE", Prompt = "", Description = "LoRa()")]
    LoRa = 1,

    /// <summary>
    /// 계량기/단말기 종류: NB-IoT
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "NB-IoT", GroupName = "RELEASE", Prompt = "", Description = "NB-IoT()")]
    NB_IoT,

    /// <summary>
    /// 계량기/단말기 종류: LTE CAT.M1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "LTE CAT.M1", GroupName = "RELEASE", Prompt = "", Description = "LTE CAT.M1()")]
    LTE_CAT_M1,

    /// <summary>
    /// 계량기/단말기 종류: 영상검침
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "영상검침", GroupName = "RELEASE", Prompt = "", Description = "영상검침()")]
    Video_Gumchim,

	/// <summary>
	/// 계량기/단말기 종류: 커스텀
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "커스텀", GroupName = "RELEASE", Prompt = "", Description = "커스텀")]
    Custom,

    /// <summary>
    /// 계량기/단말기 종류: UDP
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "UDP", GroupName = "RELEASE", Prompt = "", Description = "UDP")]
    UDP,

}
