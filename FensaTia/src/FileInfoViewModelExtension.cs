/*
 * Builds a FileInfoViewModel from a file on disk and marks it for insertion. The file type comes
 * from the extension and the file's bytes are read whole. For BMP, PNG and JPG files, an optional
 * shrink step can replace those bytes with smaller JPG data and a matching name. The result is
 * filled through an object initializer whose order matters, because the FileType and FileData
 * setters update IsImageFile, FileSize and FileSizeDisplay.
 */
using LanvoRix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

namespace FensaTia
{
    public static class FileInfoViewModelExtension
    {
        /// <summary>
        /// Only these three types enter the shrink step. GIF, TIF and the IMAGE type pass through
        /// with their bytes unchanged.
        /// </summary>
        private static readonly HashSet<AttatchedFileType> ImageTypes = new HashSet<AttatchedFileType>
        {
            AttatchedFileType.BMP,
            AttatchedFileType.PNG,
            AttatchedFileType.JPG,
        };

        /// <summary>
        /// isFileSizeShrink null skips shrinking entirely. True uses quality 92 with a maximum
        /// dimension of 900, and false (the default) uses 75 and 500. The method throws on a null
        /// or missing file and returns null when the bytes cannot be read.
        /// </summary>
        public static FileInfoViewModel? ToFileInfoViewModel(this FileInfo self, bool? isFileSizeShrink = false)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.FullName) || !File.Exists(self.FullName))
                throw new FileNotFoundException(self.FullName ?? "");

            var name = self.Name;
            // The type is chosen from the extension only, not the content.
            AttatchedFileType fileType = self.Extension.ToUpper() switch
            {                
	            ".BMP" => AttatchedFileType.BMP,
	            ".PNG" => AttatchedFileType.PNG,
	            ".JPG" => AttatchedFileType.JPG,
	            ".JPEG" => AttatchedFileType.JPG,
	            ".GIF" => AttatchedFileType.GIF,
	            ".TIF" => AttatchedFileType.TIF,
	            ".TIFF" => AttatchedFileType.TIF,
	            ".SVG" => AttatchedFileType.SVG,
	            ".TXT" => AttatchedFileType.TXT,
	            ".PDF" => AttatchedFileType.PDF,
	            ".HWP" => AttatchedFileType.HWP,
	            ".HWPX" => AttatchedFileType.HWP,
	            ".DOC" => AttatchedFileType.WORD,
	            ".DOCX" => AttatchedFileType.WORD,
	            ".DOCM" => AttatchedFileType.WORD,
	            ".XLS" => AttatchedFileType.EXCEL,
	            ".XLSX" => AttatchedFileType.EXCEL,
	            ".XLSM" => AttatchedFileType.EXCEL,
	            ".PPT" => AttatchedFileType.PPT,
	            ".PPTX" => AttatchedFileType.PPT,
	            ".PPTM" => AttatchedFileType.PPT,
	            ".CSV" => AttatchedFileType.CSV,
	            ".JSON" => AttatchedFileType.JSON,
	            ".XML" => AttatchedFileType.XML,
	            ".HTML" => AttatchedFileType.WEB,
	            ".HTM" => AttatchedFileType.WEB,
                _ => AttatchedFileType.UNKNOWN,
            };

            var originData = Util.ConvertFileInfoToByteArray(self);
            if (originData == null) return null;

            byte[] data = originData;

            Rotation rotation = Rotation.Rotate0;
            string? shrinkDesc = null;

            // rotation stays Rotate0 unless the shrink source is built. In that case the out
            // parameter supplies the rotation that ends up in ImageRotation.
            if (isFileSizeShrink.HasValue && ImageTypes.Contains(fileType))
            {
                var options = new UtilUI.ImageFileShrinkOptions();
                if(isFileSizeShrink == true)
                {
                    options.Quality = 92;
                    options.MaxDimension = 900;
                }else
                {
                    options.Quality = 75;
                    options.MaxDimension = 500;
                }


                var sourceImg = UtilUI.MakeShrinkSourceFromByteArray(originData, options.MaxDimension, out rotation);

                if (sourceImg != null)
                {
                    var shrinkResult = UtilUI.BitmapSourceShrink(sourceImg, options);
                    
                    if(shrinkResult != null)
                    {
                        shrinkDesc = $"원본파일    \r\n" +
                            $"- Width:{sourceImg.PixelWidth}\r\n" +
                            $"- Height: {sourceImg.PixelHeight}\r\n" +
                            $"- ByteLength: {Util.DataSizeToHumanReadable(originData.Length, 1)}\r\n" +
                            $"------------------------------\r\n" +
                            $"압축파일\r\n" +
                            $"- Width:{shrinkResult.Width}\r\n" +
                            $"- Height: {shrinkResult.Height}\r\n" +
                            $"- ByteLength: {Util.DataSizeToHumanReadable(shrinkResult.ByteLength, 1)}\r\n" +
                            $"- QualityUsed: {shrinkResult.QualityUsed}";

                        LogUtil.AddLog(shrinkDesc);
                        
                        // The shrunk data is used only when it is smaller. For example, a
                        // 2,000,000-byte photo.png that shrinks to 400,000 bytes becomes photo.jpg
                        // with JPG type. If the shrunk data is not smaller, the original name,
                        // type and bytes stay, but shrinkDesc is still set and logged.
                        if (shrinkResult.Data.Length< originData.Length)
                        {
                            fileType = AttatchedFileType.JPG;
                            // jpgpngbmp는 전부 jpg로 변환됨으로 jpg로 변환
                            name = $"{Path.GetFileNameWithoutExtension(name)}.jpg";
                            data = shrinkResult.Data;
                        }

                    }else
                    {
                        LogUtil.AddLog("BitmapSourceShrink result NULL", LogType.ERROR);
                    }
                }
            }

            // FileType is assigned before FileData so the FileData setter sees the final type.
            // Setting FileName also copies the name into Memo, and setting FileData sets FileSize
            // from the array length.
            return new FileInfoViewModel(null)
            {
                FilePath = self.FullName,
                FileName = name,
                ImageRotation = rotation,
                FileType = fileType,
                FileData = data,
                SetType = ManipulationType.INSERT,
                FileSizeShrinkDesc = shrinkDesc,
            };
        }

    }
}
