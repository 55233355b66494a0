/*
 * Set request that carries MeterUnitChangeUploadRow items alongside the raw uploaded file bytes,
 * file name and attachment type.
 */
using LanvoRix;
using EldaVio;


namespace PellaRen
{
    public class MeterRepaceListUploadListSetRequestDTO : SetRequestBaseDTO<MeterUnitChangeUploadRow>
    {
        public byte[] FileData { get; set; }

        public string FileName { get; set; }

        public AttatchedFileType FileType { get; set; }
    }
}
