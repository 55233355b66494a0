/*
 * Saves installed info for one SuyPkMain, with an RmInstallMngSaveType value, install info, AS
 * reply codes, comm test results, completion errors, images and a force flag. The class has no
 * base request type.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class InstalledInfoMngSetRequestDTO
    {
        public RmInstallMngSaveType RmInstallMngSaveType { get; set; }

        /// <summary>
        /// 수용가id
        /// </summary>
        public string SuyPkMain { get; set; }

        /// <summary>
        /// 실시간상태
        /// </summary>
        public RmUnitInstallInfo RmUnitInstallInfo { get; set; }

        /// <summary>
        /// AS회신사유
        /// </summary>
        public string AsReplyReasonCode { get; set; }

        /// <summary>
        /// AS처리결과
        /// </summary>
        public string AsReplyProcessCode { get; set; }

        /// <summary>
        /// 계량기 통신체크 결과
        /// </summary>
        public IEnumerable<RmUnitInstallCommTestResult> RmUnitInstallCommTestResult { get; set; } 

        /// <summary>
        /// 완료점검 오류사항
        /// </summary>
        public IEnumerable<LanvoRix.InstallCompletionInfoErrorType> InstallCompletionInfoErrorTypeList { get; set; }

        /// <summary>
        /// False unless set.
        /// </summary>
        public bool IsForceSave { get; set; }

        /// <summary>
        /// Only this list has a default; the comm test results and error types stay null unless
        /// assigned.
        /// </summary>
        public IEnumerable<HisSuyonggaMaintenanceImg> RmUnitInstallImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    }
}
