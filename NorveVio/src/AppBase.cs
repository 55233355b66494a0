using LanvoRix;

namespace NorveVio;

/// <summary>
/// What the windows and view models read of the application itself.
/// </summary>
public static class AppBase
{
    /// <summary>
    /// Source tag of the logs the screens write: this program is the PC client.
    /// </summary>
    public static LogSrcType UILogSrcType => LogSrcType.PC;
}
