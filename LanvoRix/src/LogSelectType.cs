namespace LanvoRix;

/// <summary>
///  소스종류 선택
/// </summary>
public enum LogSelectType
{
	/// <summary>
	/// The numbering starts at 1, so default(0) matches no source.
	/// </summary>
	LOG_MAIN = 1,
	LOG_RELAY = 2,
	LOG_GEO_SERVER = 3
}
