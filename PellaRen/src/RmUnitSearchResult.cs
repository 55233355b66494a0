using LanvoRix;

namespace PellaRen;

public class RmUnitSearchResult
{
    /// <summary>
    /// Starts at 1, so a result that is never numbered still shows a one-based sequence.
    /// </summary>
    public int Sequence { get; set; } = 1;

    /// <summary>
    /// Starts as an empty object, so callers never see null here unless it is replaced.
    /// </summary>
    public MobileRmUnitInformation RmUnitInformation { get; set; } = new();

    /// <summary>
    /// 수용가 메인 KEY
    /// </summary>
    public string SuyPkMain { get; set; }

    /// <summary>
    /// AS_BOARD_KEY
    /// </summary>
    public string AsBoardKey { get; set; }
}
