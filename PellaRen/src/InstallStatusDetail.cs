/*
 * Gathers the details of one install status entry: sequence number, build status, optional work
 * history, and the mobile-side board, user, customer, meter, and remote unit details.
 */
using LanvoRix;

namespace PellaRen;

public class InstallStatusDetail
{
    public int Sequence { get; set; }
    public BuildStatus BuildStatus { get; set; }
    /// <summary>
    /// Of all the detail objects, only WorkHistory is declared nullable.
    /// </summary>
    public WorkHistory? WorkHistory { get; set; }
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }
    public int LeakEstimationCount { get; set; }
    public MobileUserBasicInfo RmUnitUserInfo { get; set; }
    public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }
    public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }
    public MobileRmUnitInfo MobileRmUnitInfo { get; set; }
}
