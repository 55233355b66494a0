/*
 * Outcome of an Excel upload check, split into duplicate, passed and failed groups, each with a
 * count and a list.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;

namespace PellaRen
{
    public class MeterJobListExcelUploadSetResponseDTO: SetResponseBaseDTO<TargetInfo>
    {
        public int DupSuyCount { get; set; }
        public int CheckOkSuyCount { get; set; }
        public int CheckFailSuyCount { get; set; }
        public IEnumerable<SuyonggaUploadInfo> DupSuyList { get; set; }
        /// <summary>
        /// Passed entries come back as TargetInfo, while duplicate and failed entries keep their
        /// SuyonggaUploadInfo form. None of the lists has a default, so any of them may be null.
        /// </summary>
        public IEnumerable<TargetInfo> CheckOkSuyList { get; set; }
        public IEnumerable<SuyonggaUploadInfo> CheckFailSuyList { get; set; }
    }
}
