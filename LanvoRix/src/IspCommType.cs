using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  통신사 종류
/// </summary> 
public enum IspCommType
{
    /// <summary>
    ///  없음
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "-----", Description = "없음", Prompt = "")]
    NONE = 0,

    /// <summary>
    ///  SKT LoRa
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "SKT/LoRa", Description = "SKT(LoRa)", Prompt = "")] SKT_LoRa = 11,
    /// <summary>
    ///  SKT NB-IoT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "SKT/NB-IoT", Description = "SKT(NB-IoT)", Prompt = "")] SKT_NB_IoT = 12,
    /// <summary>
    ///  SKT CAT-M1
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "SKT/LTE CAT.M1", Description = "SKT(LTE CAT.M1)", Prompt = "")] SKT_CAT_M1 = 13,

    /// <summary>
    ///  KT LoRa
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "KT/LoRa", Description = "KT(LoRa)", Prompt = "")] KT_LoRa = 21,
    /// <summary>
    ///  KT NB-IoT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "KT/NB-IoT", Description = "KT(NB-IoT)", Prompt = "")] KT_NB_IoT = 22,
    /// <summary>
    ///  KT CAT-M1
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "KT/LTE CAT.M1", Description = "KT(LTE CAT.M1)", Prompt = "")] KT_CAT_M1 = 23,

    /// <summary>
    ///  LGU+ LoRa
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "LGU+/LoRa", Description = "LGU+(LoRa)", Prompt = "")] LGU_LoRa = 31,
    /// <summary>
    ///  LGU+ NB-IoT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "LGU+/NB-IoT", Description = "LGU+(NB-IoT)", Prompt = "")] LGU_NB_IoT = 32,
    /// <summary>
    ///  LGU+ CAT-M1
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "LGU+/LTE CAT.M1", Description = "LGU+(LTE CAT.M1)", Prompt = "")] LGU_CAT_M1 = 33,

    /// <summary>
    ///  업체 직접 UDP NB-IoT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 직접 NB-IoT", Description = "업체 직접 NB-IoT", Prompt = "")] Company_Direct_NB_IOT = 42,

    /// <summary>
    ///  업체 직접 UDP CAT-M1
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 직접 CAT.M1", Description = "업체 직접 CAT.M1", Prompt = "")] Company_Direct_CAT_M1 = 43,

    /// <summary>
    ///  업체 직접 UDP 커스텀
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 직접 커스텀", Description = "업체 직접 커스텀", Prompt = "")] Company_Direct_Custom = 45,

    /// <summary>
    ///  업체 직접 UDP
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 직접 UDP", Description = "업체 직접 UDP", Prompt = "")] Company_Direct_UDP = 46,

    /// <summary>
    ///  업체 경유 NB-IoT
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 경유 NB-IoT", Description = "업체 경유 NB-IoT", Prompt = "")] Company_Relay_NB_IOT = 52,

    /// <summary>
    ///  업체 경유 CAT-M1
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 경유 CAT.M1", Description = "업체 경유 CAT.M1", Prompt = "")] Company_Relay_CAT_M1 = 53,

    /// <summary>
    ///  영상검침
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "영상검침", Description = "영상검침", Prompt = "")] 영상검침 = 54,

    /// <summary>
    ///  업체 경유 커스텀
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "업체 경유 커스텀", Description = "업체 경유 커스텀", Prompt = "")] Company_Relay_Custom = 55,


} // end of enum IspCommType
