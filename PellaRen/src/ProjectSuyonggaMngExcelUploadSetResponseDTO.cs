/*
 * Upload result: duplicate, check-ok and check-fail counts with their lists; duplicates and
 * failures keep the uploaded rows, while check-ok rows are TargetInfo.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class ProjectSuyonggaMngExcelUploadSetResponseDTO : SetResponseBaseDTO<TargetInfo>
    {

        /// <summary>
        /// The counts are set apart from the lists and not computed from them here; the lists have
        /// no default and stay null unless set.
        /// </summary>
        public int DupSuyCount { get; set; }
        public int CheckOkSuyCount { get; set; }
        public int CheckFailSuyCount { get; set; }
        public IEnumerable<SuyonggaUploadInfo> DupSuyList { get; set; }
        public IEnumerable<TargetInfo> CheckOkSuyList { get; set; }
        public IEnumerable<SuyonggaUploadInfo> CheckFailSuyList { get; set; }

    }
}
