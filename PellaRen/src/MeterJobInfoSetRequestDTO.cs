/*
 * Request body for saving a meter job. InstallMngSaveType selects the kind of save and
 * MeterSuyonggaMapKey names the job. The install info, communication test results, AS reply codes
 * and images travel together. TempSuyonggaInfo is nullable and sits beside the IsTempSuyongga
 * flag.
 */
using EldaVio;
using LanvoRix;
using PellaRen.Model.NoneDB;

namespace PellaRen
{
    public class MeterJobInfoSetRequestDTO
    {
        public MeterInstallMngSaveType InstallMngSaveType { get; set; }

        public string MeterSuyonggaMapKey { get; set; }

        public MeterUnitInstallInfo MeterUnitInstallInfo { get; set; }

        public IEnumerable<RmUnitInstallCommTestResult> CommTestResult { get; set; }

        public string? AsReplyReasonCode { get; set; }

        public string? AsReplyProcessCode { get; set; }

        /// <summary>
        /// Defaults to an empty sequence, so a request sent without images can be enumerated
        /// without a null check.
        /// </summary>
        public IEnumerable<HisSuyonggaMaintenanceImg> ImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();

        public TempSuyonggaInfo? TempSuyonggaInfo { get; set; }

        public bool IsTempSuyongga { get; set; }
    }
}
