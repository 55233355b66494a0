/*
 * One time-bucketed sample with three groups (communication, receive, and meter), each stored as a
 * rate with its total and success counts.
 */
using LanvoRix;

namespace PellaRen;

public class CommStatusSeries
{
    /// <summary>
    /// Rates and counts are stored independently; this class never derives a rate from its counts.
    /// </summary>
    public DateTime DateTime { get; set; }
    public QuarterType QuarterType { get; set; }
    //통신율
    public double CommRate { get; set; }
    public int CommTotalCnt { get; set; }
    public int CommSuccessCnt { get; set; }
    //수신율
    public double RcvRate { get; set; }
    public int RcvTotalCnt { get; set; }
    public int RcvSuccessCnt { get; set; }
    //침수율
    public double MeterRate { get; set; }
    public int MeterTotalCnt { get; set; }
    public int MeterSuccessCnt { get; set; }
}
