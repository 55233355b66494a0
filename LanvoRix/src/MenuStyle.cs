namespace LanvoRix;

/// <summary>
///  메뉴 스타일
/// </summary>
public enum MenuStyle
{
	/// <summary>
	/// Zero is the default, meaning no style.
	/// </summary>
	NONE = 0,
	NORMAL = 1,
	OVERVIEW = 2,
	SETTING = 3,
	SUPPLEMENT = 4,
	SPECIAL = 5

} // end of enum MenuStyle
