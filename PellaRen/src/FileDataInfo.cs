/*
 * Bundles a file's raw bytes with its group key, key, sequence number, display name, stored name
 * and attachment type.
 */
using LanvoRix;

namespace PellaRen
{
    public class FileDataInfo
    {
        public string FileGroupKey { get; set; }
        public string FileKey { get; set; }
        public int FileSeq { get; set; }
        public byte[] FileData { get; set; }
        public string DisplayName { get; set; }
        public string FileName { get; set; }
        public AttatchedFileType FileType { get; set; }
    }
}
