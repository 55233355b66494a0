/*
 * Holds one build status with its count, a total, and the count's percentage of that total.
 */
using LanvoRix;

namespace PellaRen;

public class BuildStatusInfo
{
    /// <summary>
    /// Per is set only when totalCnt is positive; for example, 25 of 200 gives 12.5. At zero, Per
    /// keeps its previous value.
    /// </summary>
    public void SetCnt(int totalCnt = 0, int suyCnt = 0)
    {
        TotalCnt = totalCnt;
        Cnt = suyCnt;

        if (totalCnt > 0)
            Per = ((double)suyCnt / totalCnt) * 100.0;
    }

    public BuildStatus BuildStatus { get; set; }
    public int TotalCnt { get; set; }
    public int Cnt { get; set; }
    public double Per { get; set; }
}
