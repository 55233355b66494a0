/*
 * Summary counters for meter jobs: a total, a stacked count with its ratio, completed, impossible
 * and per-kind counts, plus replacement counts split by reason; none are computed here.
 */
using EldaVio;

namespace PellaRen;

public class MeterJobStatusInfo : BaseModel
{
    public int StackedJobCnt { get; set; }
    public double StackedJobPer { get; set; }
    public int JobCnt { get; set; }
    public int CompleteCnt { get; set; }
    public int ImPossibleCnt { get; set; }
    public int HeadCnt { get; set; }
    public int ClosureCnt { get; set; }
    public int ReplaceCnt { get; set; }
    public int NewCnt { get; set; }

    public int ValidReplaceCnt { get; set; }
    public int FrozenReplaceCnt { get; set; }
    public int FaultReplaceCnt { get; set; }
    public int EtcReplaceCnt { get; set; }
}
