/*
 * Set response of RmUnitUploadRowInfo that adds success, duplicate-error and format-error counts,
 * an UploadKey and a VerificationResult list.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class RmUnitUploadInfoSetResponseDTO : EldaVio.SetResponseBaseDTO<RmUnitUploadRowInfo>
    {
        public int VerificationSuccessCount { get; set; }
        public int DuplicateErrorCount { get; set; }
        public int FormatErrorCount { get; set; }
        public string UploadKey { get; set; }
        /// <summary>
        /// This list has no initializer, so it is null until assigned.
        /// </summary>
        public List<RmUnitUploadRowInfo> VerificationResult { get; set; }
        public RmUnitUploadInfoSetResponseDTO()
        {
        }
    }
}
