/*
 * Adds a save type, two identifying strings, an RmUnitInstallInfo, test results, error types and
 * file data to SetRequestBaseDTO<object>.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;
public class MobileRemoteProjectRmUnitInstallSetRequestDTO : SetRequestBaseDTO<object>
{
    public RmInstallMngSaveType RmInstallMngSaveType { get; set; }

    public string SuyPkMain { get; set; }

    public RmUnitInstallInfo RmUnitInstallInfo { get; set; }
    
    public string AsReplyReasonCode { get; set; }
    
    public string AsReplyProcessCode { get; set; }

    /// <summary>
    /// Unlike FileDataInfoList, these two lists have no initializer and are null unless assigned.
    /// </summary>
    public IEnumerable<CommunicationTestResult> CommunicationTestResultList { get; set; }
    
    public IEnumerable<InstallCompletionInfoErrorType> InstallCompletionInfoErrorTypeList { get; set; }

    public IEnumerable<FileDataInfo> FileDataInfoList { get; set; } = Enumerable.Empty<FileDataInfo>();


}
