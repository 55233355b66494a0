/*
 * Adds two reason strings, two recall-location strings and an IsRmUnitRecall value to a
 * SetRequestBaseDTO typed on TargetInfo.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class CancelRmUnitInfoInstallRequestDTO : SetRequestBaseDTO<TargetInfo>
{
    public string InstallCancelReason { get; set; }

    public string InstallCancelReasonNote { get; set; }
    
    public string RmUnitRecallLocation { get; set; }
    
    public string RmUnitRecallLocationNote { get; set; }

    public IsRmUnitRecall IsRmUnitRecall { get; set; }

}
