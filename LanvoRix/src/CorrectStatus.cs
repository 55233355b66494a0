namespace LanvoRix;
/// <summary>
/// 보정요청: 보정요청
/// ▸ 수용가관리 ▸ 수용가정보 ▸ 보정상태
/// </summary>
public enum CorrectStatus
{
	/// <summary>
	/// 보정상태(CorrectStatus): 요청
	/// 
	/// </summary>
	요청 = 0,
	/// <summary>
	/// 보정상태(CorrectStatus): 취소
	/// 
	/// </summary>
	취소 = 1,
	/// <summary>
	/// 보정상태(CorrectStatus): 완료
	/// 
	/// </summary>
	완료 = 2
}
