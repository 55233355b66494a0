using System;

namespace LanvoRix;

/// <summary>
///  로그 종류
/// </summary>
[Flags]
public enum LogType
{
	/// <summary>
	/// Each level doubles the one before it (1, 2, 4, 8, 16), which keeps them combinable as flags.
	/// </summary>
	DEBUG = 1,
	INFO = DEBUG * 2,
	WARN = INFO * 2,
	ERROR = WARN * 2,
	FATAL = ERROR * 2,
	/// <summary>
	/// ALL = 1+2+4+8+16 = 31, and it only covers these five bits.
	/// </summary>
	ALL = DEBUG + INFO + WARN + ERROR + FATAL

} // end of enum LogType
