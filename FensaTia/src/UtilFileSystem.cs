using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// File helpers UtilUI uses through `using static`.
    /// </summary>
    public static class UtilFileSystem
    {
        /// <summary>
        /// Tells the file type from the data's leading signature bytes; UNKNOWN when none matches.
        /// </summary>
        public static AttatchedFileType DetectFileType(byte[] data)
        {
            if (data == null || data.Length == 0) return AttatchedFileType.NONE;

            bool StartsWith(params byte[] signature) => data.Length >= signature.Length && data.AsSpan(0, signature.Length).SequenceEqual(signature);

            if (StartsWith(0x89, 0x50, 0x4E, 0x47)) return AttatchedFileType.PNG;
            if (StartsWith(0xFF, 0xD8, 0xFF)) return AttatchedFileType.JPG;
            if (StartsWith(0x42, 0x4D)) return AttatchedFileType.BMP;
            if (StartsWith(0x47, 0x49, 0x46, 0x38)) return AttatchedFileType.GIF;
            if (StartsWith(0x49, 0x49, 0x2A, 0x00) || StartsWith(0x4D, 0x4D, 0x00, 0x2A)) return AttatchedFileType.TIF;
            if (StartsWith(0x25, 0x50, 0x44, 0x46)) return AttatchedFileType.PDF;
            if (StartsWith(0x50, 0x4B, 0x03, 0x04)) return AttatchedFileType.ZIP;

            return AttatchedFileType.UNKNOWN;
        }

        /// <summary>
        /// A file name (no extension) made from the current local time, e.g. "20250101_093015_123".
        /// </summary>
        public static string GenerateUserFriendlyNameFile()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
        }
    }
}
