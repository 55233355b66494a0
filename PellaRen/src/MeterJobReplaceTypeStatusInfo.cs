/*
 * Counts of incomplete, incomplete-change and completed meter jobs for one MngReplaceType.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class MeterJobReplaceTypeStatusInfo : BaseModel
{
    public MngReplaceType MngReplaceType { get; set; }
    public int InCompleteCnt { get; set; }
    public int InCompleteChangeCnt { get; set; }
    public int CompleteCnt { get; set; }
}
