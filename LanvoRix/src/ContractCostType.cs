namespace LanvoRix;

/// <summary>
/// <para>무상/유상유형: 매니퍼스트 수용가정보 계약구분(ContractCostType)</para>
/// <para>
/// ▸ 수용가관리 ▸ 수용가정보 ▸ 계약구분 
/// </para>
/// </summary>
public enum ContractCostType
{
	/// <summary>
	/// 무상(0)
	/// </summary>
	무상 = 0,

	/// <summary>
	/// 유상(1)
	/// </summary>
	유상 = 1
}
