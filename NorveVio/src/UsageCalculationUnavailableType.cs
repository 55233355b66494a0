using System.ComponentModel;

namespace NorveVio;

/// <summary>
/// 사용량 계산불가 구분: the choices of QueryFilterBaseDtoViewModel.CalculationUnavailableList (their descriptions).
/// Only the member the code names.
/// </summary>
public enum UsageCalculationUnavailableType
{
    [Description("미사용")]
    NotUse,
}
