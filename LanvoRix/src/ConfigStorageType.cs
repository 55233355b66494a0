namespace LanvoRix;

/// <summary>
/// <para>
/// 환경설정 사용형태
/// 1. Json 사용
/// 2. Sqlite 사용
/// </para>
/// <para>
/// 적용범위: 프로그램 초기 설치 시
/// </para>
/// </summary>
public enum ConfigStorageType
{
	/// <summary>
	/// Json 을 사용한다.
	/// </summary>
	Json = 0,
	/// <summary>
	/// Sqlite 를 사용한다.
	/// </summary>
	Sqlite = 1,
}
