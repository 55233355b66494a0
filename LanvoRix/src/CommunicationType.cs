using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 통신수신/송신 데이터 종류 
/// </summary>
public enum CommunicationType
{
    /// <summary>
    /// 수신
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "수신", GroupName = "RELEASE", Prompt = "", Description = "수신")]
    Receive = 1,

    /// <summary>
    /// 발신
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "송신", GroupName = "RELEASE", Prompt = "", Description = "송신")]
    Send
}
