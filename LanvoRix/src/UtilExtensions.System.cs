/*
 * Converts between FileInfo and FileItemInfo. It reads a file's bytes into a FILE-typed item, or
 * writes an item's bytes back to a file through the Util helpers.
 */
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;

namespace LanvoRix;
public static partial class UtilExtensions
{
    public static FileItemInfo ToFileItemInfo(this FileInfo self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));
        // A missing file throws FileNotFoundException before any bytes are read.
        if (string.IsNullOrWhiteSpace(self.FullName) || !File.Exists(self.FullName))
            throw new FileNotFoundException(self.FullName ?? "");

        var result = new FileItemInfo(
            self.FullName,
            AttatchedFileType.FILE,
            "")
        {
            FileRawData = Util.ConvertFileInfoToByteArray(self)
        };

        return result;
    }
    public static FileInfo ToFileInfo(this FileItemInfo self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));
        // A blank name, or null or empty data, throws a plain Exception and no file is written.
        if (string.IsNullOrWhiteSpace(self.FileName) || self.FileRawData == null || self.FileRawData.Length == 0)
            throw new Exception("No Data Exists or No File Name");

        return Util.ConvertByteArrayToFile(self.FileRawData, self.FileName, true);
    }
}
