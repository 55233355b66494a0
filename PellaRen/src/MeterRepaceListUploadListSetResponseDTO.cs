/*
 * Upload result typed over HisMeterMaintenance, adding a ChangeUploadKey, the upload rows and two
 * verification results labelled old and new.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class MeterRepaceListUploadListSetResponseDTO : GetResponseBaseDTO<HisMeterMaintenance>
    {
        public string ChangeUploadKey { get; set; }

        public IEnumerable<MeterUnitChangeUploadRowInfo> MeterUnitChangeUploadRowInfo { get; set; }

        public MeterChangeUploadVerificationResult OldVerificationResult { get; set; }

        public MeterChangeUploadVerificationResult NewVerificationResult { get; set; }
    }
}
