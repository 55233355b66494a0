/*
 * A plain class with no base type that groups basic, waiting-replacement and install-possible info
 * with three lists. None of these has an initializer, so each is null unless assigned.
 */
using System.Collections.Generic;

namespace PellaRen;
public class MobileRemoteProjectTotalInformationResponseDTO
{

    public RemoteProjectTotalBasicInfo BasicInfo { get; set; }

    public WaitingReplacementInfo WaitingReplacementInfo { get; set; }

    public InstallPossibleInfo InstallPossibleInfo { get; set; }

    public IEnumerable<InstallHoldInfoList> InstallHoldInfoList {  get; set; }

    public IEnumerable<InstallCompleteInfo> InstallCompleteInfoList {  get; set; }

    public IEnumerable<AsInfo> AsInfo {  get; set; }




}
