/*
 * Describes one attached file: its name, a display name, its type, a free-text info string and its
 * raw bytes. The size and a readable size string are derived from those bytes.
 */
namespace LanvoRix
{
    /// <summary>
    /// FileItemInfo to be attached
    /// </summary>
    public class FileItemInfo
    {
        /// <summary>
        /// 파일 이름, 파일 종류, 표시 파일 이름
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="displayFileName"></param>
        public FileItemInfo(string fileName, AttatchedFileType fileType, string displayFileName = "")
        {
            FileName = fileName;
            FileType = fileType;
            
            // A blank or whitespace-only display name falls back to FileName, so ("a.pdf", type)
            // is shown as "a.pdf".
            if (string.IsNullOrWhiteSpace(displayFileName))
            {
                DisplayFileName = FileName;
                return;
            }

            DisplayFileName = displayFileName;
        }

        /// <summary>
        /// Unpacks FileInfo rather than DisplayFileName, and the raw bytes rather than the derived
        /// size.
        /// </summary>
        public void Deconstruct(out string fileName, out string fileInfo, out AttatchedFileType fileType, out byte[] fileRawData)
        {
            fileName = FileName;
            fileInfo = FileInfo;
            fileType = FileType;
            fileRawData = FileRawData;
        }

        public string FileName { get; set; }
        public string DisplayFileName { get; set; }
        public AttatchedFileType FileType { get; set; }
        public string FileInfo { get; set; }
        public byte[] FileRawData { get; set; }
        /// <summary>
        /// FileSize is null until FileRawData is set, and an empty array gives 0. FileSizeDisplay
        /// is an empty string only in the null case.
        /// </summary>
        public long? FileSize => FileRawData?.Length;
        public string FileSizeDisplay => FileSize.HasValue ? Util.DataSizeToHumanReadable(FileSize.Value, 1) : "";
        public bool IsSelected { get; set; }

        public override string ToString()
        {
            return $"FileName: {FileName} / FileSize: {FileSize}  / FileSizeDisplay: {FileSizeDisplay}  / FileType: {FileType}  / FileInfo: {FileInfo} / IsSelected: {IsSelected}";
        }
    }
}
