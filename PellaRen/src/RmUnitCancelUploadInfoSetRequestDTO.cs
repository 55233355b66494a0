/*
 * Set request over object items that carries a CancelExportKey and one file given as bytes, a name
 * and an AttatchedFileType. The array and both strings start null.
 */
using LanvoRix;

namespace PellaRen
{
    public class RmUnitCancelUploadInfoSetRequestDTO : EldaVio.SetRequestBaseDTO<object>
    {
        public string CancelExportKey { get; set; }
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
        public AttatchedFileType FileType { get; set; }
        public RmUnitCancelUploadInfoSetRequestDTO()
        {
        }
    }
}
