using System.ComponentModel;

namespace NorveVio;

/// <summary>
/// 요청 진행상태: the choices of QueryFilterBaseDtoViewModel.RequestProgressStatusList (their descriptions, 대기 left out).
/// Only the member the code names.
/// </summary>
public enum ReqProgressStatus
{
    [Description("대기")]
    Waiting,
}
