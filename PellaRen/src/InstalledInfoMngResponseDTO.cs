/*
 * Installed-info result: target, install info, AS board, completion error types, two earlier tax
 * meter readings with dates, comm test results and images.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class InstalledInfoMngResponseDTO : GetResponseBaseDTO<object>
    {
        public TargetInfo TargetInfo { get; set; }
        public RmUnitInstallInfo RmUnitInstallInfo { get; set; }
        public AsBoard AsBoard { get; set; }
        /// <summary>
        /// Unlike the two lists at the end, this one has no default and stays null unless set.
        /// </summary>
        public IEnumerable<LanvoRix.InstallCompletionInfoErrorType> InstallCompletionInfoErrorTypeList { get; set; }

        public string LastMonthTaxGumchimDt { get; set; }
        /// <summary>
        /// Readings are nullable doubles, so a missing reading is null rather than 0; the dates are
        /// strings.
        /// </summary>
        public double? LastMonthTaxMeterValue { get; set; }
        public string TwoMonthAgoGumchimDt { get; set; }
        public double? TwoMonthAgoTaxMeterValue { get; set; }

        public IEnumerable<RmUnitInstallCommTestResult> RmUnitInstallCommTestResultList { get; set; } = Enumerable.Empty<RmUnitInstallCommTestResult>();
        public IEnumerable<HisSuyonggaMaintenanceImg> RmUnitInstallImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    }
}
