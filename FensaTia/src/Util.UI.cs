/*
 * Helpers that turn hex text into files or byte arrays, encode WPF bitmaps into image files of a
 * chosen format, re-encode image files on disk, bridge GDI bitmaps into WPF, shrink bitmaps to
 * JPEG and draw QR codes. Most methods wrap their work in try/catch, log the exception type,
 * message and stack through LogUtil, and return a neutral value (null, false or an empty string)
 * instead of throwing, so callers must check that value. The ImgType-to-encoder switch appears in
 * three methods and falls back to PNG for unknown values. BitmapSourceShrink relies on
 * BitmapSourceHasAlpha to decide whether to flatten, and MakeQRCode saves through
 * BitmapSourceSaveToFile.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using LanvoRix;
using Color = System.Windows.Media.Color;
using Size = System.Windows.Size;

using static FensaTia.UtilFileSystem;

namespace FensaTia
{
    public static partial class UtilUI
    {
        /// <summary>
        /// Decodes the hex text, logs its detected type and size, creates the target directory if
        /// needed and writes the bytes. Validation failures and exceptions are only logged, so the
        /// returned Task completes normally either way and gives no sign of success.
        /// </summary>
        public static async Task SaveHexStringToFileAsync(string hexString, string saveFilePath, AttatchedFileType saveFileType, Rotation rotation = Rotation.Rotate0, CancellationToken cancellationToken = default)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(hexString))
                {
                    LogUtil.AddLog("Hex 문자열이 비어 있습니다!", LogType.ERROR);
                    return;
                }

                if (string.IsNullOrWhiteSpace(saveFilePath))
                {
                    LogUtil.AddLog("저장경로가 없습니다!", LogType.ERROR);
                    return;
                }

                // Checked again after RemoveSpaceChars, because the earlier test ran on the raw
                // input and the cleaned string can still come out empty.
                hexString = hexString.RemoveSpaceChars();

                if(string.IsNullOrWhiteSpace(hexString))
                {
                    LogUtil.AddLog("유효한 Hex 문자열이 없습니다!", LogType.ERROR);
                    return;
                }

                // Each byte needs two hex digits, so an odd length such as "ABC" (3 characters) is
                // rejected here with its own message instead of letting Convert.FromHexString
                // throw.
                if(hexString.Length % 2 != 0)
                {
                    LogUtil.AddLog("올바르지 않은 Hex 문자열입니다!", LogType.ERROR);
                    return;
                }

                // Upper- and lower-case digits are both accepted; any non-hex character throws a
                // FormatException, which the catch below logs.
                byte[] hexBytes = Convert.FromHexString(hexString);

                // The detected type only goes into the log; the extension written to disk comes
                // from saveFileType.
                AttatchedFileType detectedType = DetectFileType(hexBytes);

                string detectedDataSize = Util.DataSizeToHumanReadable(hexBytes.Length);

                LogUtil.AddLog($"파일형식:{detectedType} / 파일크기:{detectedDataSize}", LogType.INFO);

                string? saveFileDir = null;

                // For a bare file name this gives an empty string, so no directory is created and
                // the file is written relative to the current directory.
                saveFileDir = Path.GetDirectoryName(saveFilePath);

                if(!string.IsNullOrWhiteSpace(saveFileDir) && !Directory.Exists(saveFileDir))
                {
                    Directory.CreateDirectory(saveFileDir);
                }

                // The enum member's name is appended after a dot, so a path that already ends in
                // an extension gets a second one.
                saveFilePath = saveFilePath + $".{saveFileType.ToString()}";

                // An existing file is overwritten; cancellation surfaces as
                // OperationCanceledException and is logged like any other error.
                await File.WriteAllBytesAsync(saveFilePath, hexBytes, cancellationToken);

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        /// <summary>
        /// Repeats the validation and decoding of SaveHexStringToFileAsync, then writes the bytes
        /// to a temporary file and returns what is read back, or null on any failure.
        /// </summary>
        public static async Task<byte[]?> SaveHexStringToByteArrayAsync(string hexString, AttatchedFileType saveFileType, Rotation rotation = Rotation.Rotate0, CancellationToken cancellationToken = default)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(hexString))
                {
                    LogUtil.AddLog("Hex 문자열이 비어 있습니다!");
                    return null;
                }

                // The temporary file is placed in Const.kRootDataPath and is not deleted after it
                // is read back.
                string saveFilePath = Path.Combine(Const.kRootDataPath, $"{GenerateUserFriendlyNameFile()}.tmp");

                hexString = hexString.RemoveSpaceChars();

                if (string.IsNullOrWhiteSpace(hexString))
                {
                    LogUtil.AddLog("유효한 Hex 문자열이 없습니다!");
                    return null;
                }

                if (hexString.Length % 2 != 0)
                {
                    LogUtil.AddLog("올바르지 않은 Hex 문자열입니다!");
                    return null;
                }

                byte[] hexBytes = Convert.FromHexString(hexString);

                AttatchedFileType detectedType = DetectFileType(hexBytes);

                string detectedDataSize = Util.DataSizeToHumanReadable(hexBytes.Length);

                LogUtil.AddLog($"파일형식:{detectedType} / 파일크기:{detectedDataSize}");

                string? saveFileDir = null;

                saveFileDir = Path.GetDirectoryName(saveFilePath);

                if (!string.IsNullOrWhiteSpace(saveFileDir) && !Directory.Exists(saveFileDir))
                {
                    Directory.CreateDirectory(saveFileDir);
                }

                // The file on disk ends in ".tmp" followed by the type name, because the extension
                // is appended after the ".tmp" chosen above.
                saveFilePath = saveFilePath + $".{saveFileType.ToString()}";

                await File.WriteAllBytesAsync(saveFilePath, hexBytes);

                // The bytes are read from the same path just written, so on success they match the
                // decoded bytes.
                byte[] readData = (await File.ReadAllBytesAsync(saveFilePath))!;

                return readData;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                return null;
            }
        }

        /// <summary>
        /// Picks an encoder for targetFormat, adds a file extension only when the path has none,
        /// and writes one frame. Example: "shots/a" with JPG becomes "shots/a.JPG", while
        /// "shots/a.png" with JPG keeps its name and holds JPEG data. Returns false on null or
        /// blank input or on any exception.
        /// </summary>
        public static bool BitmapSourceSaveToFile(BitmapSource bitmapSrc, string saveFilePath, ImgType targetFormat = ImgType.PNG)
        {
            try
            {
                if(bitmapSrc  == null)
                {
                    LogUtil.AddLog($"bitmapSrc is NULL", LogType.ERROR);
                    return false;
                }

                if(string.IsNullOrWhiteSpace(saveFilePath))
                {
                    LogUtil.AddLog($"saveFilePath is NULL or Empty", LogType.ERROR);
                    return false;
                }

                var saveDir = Path.GetDirectoryName(saveFilePath);

                // A bare file name yields no directory part, so this step is skipped and the file
                // goes to the current directory.
                if (!string.IsNullOrWhiteSpace(saveDir) && !Directory.Exists(saveDir))
                {
                    Directory.CreateDirectory(saveDir);
                }

                string formatString = "PNG";

                // Placeholder only; every switch branch, default included, assigns a real encoder.
                BitmapEncoder encoder = null!;
                
                switch (targetFormat)
                {
                    case ImgType.BMP: 
                        encoder = new BmpBitmapEncoder();  
                        formatString = "BMP";
                        break;

                    case ImgType.GIF: 
                        encoder = new GifBitmapEncoder();
                        formatString = "GIF";
                        break;

                    case ImgType.JPG: 
                        encoder = new JpegBitmapEncoder(); 
                        formatString = "JPG";
                        break;

                    case ImgType.PNG: 
                        encoder = new PngBitmapEncoder(); 
                        formatString = "PNG";
                        break;
                    
                    case ImgType.TIFF: 
                        encoder = new TiffBitmapEncoder(); 
                        formatString = "TIFF";
                        break;

                    case ImgType.WMP: 
                        encoder = new WmpBitmapEncoder();  
                        formatString = "WMP";
                        break;

                    default: encoder = new PngBitmapEncoder(); formatString = "PNG"; break;
                }

                if(string.IsNullOrWhiteSpace(Path.GetExtension(saveFilePath).Trim()))
                {
                    saveFilePath = saveFilePath + "." + formatString;
                }

                // FileMode.Create truncates an existing file of the same name.
                using (var fileStream = new FileStream(saveFilePath, FileMode.Create))
                {
                    // A BitmapEncoder can save only once, which is why each call builds its own
                    // encoder.
                    encoder.Frames.Add(BitmapFrame.Create(bitmapSrc));
                    encoder.Save(fileStream);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return false;
            }
        }

        /// <summary>
        /// WriteableBitmap을 파일로 저장
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="path"></param>
        /// <param name="format"></param>
        /// <returns>저장된 경로</returns>
        public static string WriteableBitmapSave(WriteableBitmap wb, string path, ImgType format = ImgType.BMP)
        {
            // Unlike BitmapSourceSaveToFile, this always appends the format name and requires a
            // directory in the path; it returns the full saved path, or "" on failure.
            try
            {
                // Null or blank input is logged at INFO level, and callers detect every failure by
                // the empty string returned.
                if(wb == null || string.IsNullOrWhiteSpace(path))
                {
                    LogUtil.AddLog($"WriteableBitmap is NULL or File Path is EMPTY!", LogType.INFO);
                    return "";
                }

                string formatString = "PNG";

                BitmapEncoder encoder = null!;

                switch (format)
                {
                    case ImgType.BMP:
                        encoder = new BmpBitmapEncoder();
                        formatString = "BMP";
                        break;

                    case ImgType.GIF:
                        encoder = new GifBitmapEncoder();
                        formatString = "GIF";
                        break;

                    case ImgType.JPG:
                        encoder = new JpegBitmapEncoder();
                        formatString = "JPG";
                        break;

                    case ImgType.PNG:
                        encoder = new PngBitmapEncoder();
                        formatString = "PNG";
                        break;

                    case ImgType.TIFF:
                        encoder = new TiffBitmapEncoder();
                        formatString = "TIFF";
                        break;

                    case ImgType.WMP:
                        encoder = new WmpBitmapEncoder();
                        formatString = "WMP";
                        break;

                    default: encoder = new PngBitmapEncoder(); formatString = "PNG"; break;
                }

                // The frame is added before the path checks, so an invalid path still fails only
                // at the throw or in the catch below.
                encoder.Frames.Add(BitmapFrame.Create(wb));

                // The extension is always appended: "out/frame" with the default BMP gives
                // "out/frame.BMP", and "out/frame.png" gives "out/frame.png.BMP".
                string saveFullPath = path + "." + formatString;

                var saveDir = Path.GetDirectoryName(path);

                // A path with no directory part (e.g. "frame") throws here, so the catch logs it
                // and the method returns "".
                if(string.IsNullOrWhiteSpace(saveDir))
                {
                    throw new Exception($"Dir Name Failled for Path={path}");
                }
                
                if (!Directory.Exists(saveDir))
                {
                    Directory.CreateDirectory(saveDir);
                }

                using (FileStream fileStream = new FileStream(saveFullPath, FileMode.Create))
                {
                    encoder.Save(fileStream);

                    // Returning inside the using still disposes the stream before the caller
                    // receives the path.
                    return saveFullPath;
                }
            }
            catch(Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return "";
            }
        }

        //여러가지 Image Format 을 PNG로 변환하여 저장 (JPEG, JPG, BMP, GIF)
        //SrcImgFilePath: 변환 대상 경로, isSaveTgtFile-BitmapSource 인스턴스를 파일로 저장할 것인지
        public static BitmapSource? BitmapImgFormatConvert(string SrcImgFilePath, PixelFormat tgtFormat, bool isSaveTgtFile = true)
        {
            // Loads the source file, converts its pixels to tgtFormat and can write the result as
            // PNG. When the formats already match, the loaded image is returned as is and nothing
            // is written, even with isSaveTgtFile set.
            try
            {
                FormatConvertedBitmap? converted = null;

                if (!File.Exists(SrcImgFilePath))
                {
                    LogUtil.AddLog("Src Img Not Exists: " + SrcImgFilePath, LogType.INFO);
                    return null;
                }

                // The source is read whole at load (OnLoad) and its file released, since the PNG
                // below may be written under the source's own path. A relative path is resolved
                // as a URI rather than against the current directory.
                BitmapImage srcBitmapImage = new BitmapImage();
                srcBitmapImage.BeginInit();
                srcBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                srcBitmapImage.UriSource = new Uri(SrcImgFilePath, UriKind.RelativeOrAbsolute);
                srcBitmapImage.EndInit();
                
                LogUtil.AddLog($"Src Img Format: {srcBitmapImage.Format} / Tgt Img Format: {tgtFormat}", LogType.INFO);

                // PixelFormat values compare by format, so e.g. a Bgr32 source asked for Bgr32
                // skips both the conversion and the save.
                if (srcBitmapImage.Format == tgtFormat)
                {
                    LogUtil.AddLog($"Src, Tgt Format Equal: Just Return", LogType.INFO);
                    return srcBitmapImage;
                }
                else
                {
                    // FormatConvertedBitmap wraps the loaded image; its Source and
                    // DestinationFormat must be set between BeginInit and EndInit.
                    converted = new FormatConvertedBitmap();
                    converted.BeginInit();
                    converted.Source = srcBitmapImage;
                    converted.DestinationFormat = tgtFormat; //바꿀 포맷 지정
                    converted.EndInit();
                }

                if (isSaveTgtFile)
                {
                    // The PNG is written beside the source file, under its name with a .png
                    // extension.
                    using (var fs = new FileStream(Path.Combine(Path.GetDirectoryName(SrcImgFilePath) ?? "", Path.GetFileNameWithoutExtension(SrcImgFilePath) + ".png"), FileMode.Create))
                    {
                        PngBitmapEncoder encoder = new PngBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(converted));
                        encoder.Save(fs);
                    }
                }

                // The converted bitmap is returned whether or not it was saved.
                return converted;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Re-encodes an image file into tgtFormat beside the source and returns the new path, or
        /// null. Example: "C:\img\a.jpg" with PNG writes "C:\img\a.PNG". The pixels are not
        /// converted; the encoder receives the loaded frame as is.
        /// </summary>
        public static string? ImgFileConvert(string SrcImgFilePath, ImgType tgtFormat = ImgType.PNG)
        {
            try
            {
                if (!File.Exists(SrcImgFilePath))
                {
                    LogUtil.AddLog($"Src Img Not Exists: {SrcImgFilePath}", LogType.INFO);
                    return null;
                }

                // 1. 소스 이미지 로드
                BitmapImage srcBitmap = new BitmapImage();
                srcBitmap.BeginInit();
                srcBitmap.CacheOption = BitmapCacheOption.OnLoad;
                srcBitmap.UriSource = new Uri(SrcImgFilePath, UriKind.RelativeOrAbsolute);
                srcBitmap.EndInit();

                LogUtil.AddLog($"Src Img Format: {srcBitmap.Format} / Tgt Img Format: {tgtFormat}", LogType.INFO);

                // 2. ImgType에 따른 인코더 및 확장자 설정
                string formatString = "PNG";

                BitmapEncoder encoder = null!;

                switch (tgtFormat)
                {
                    case ImgType.BMP:
                        encoder = new BmpBitmapEncoder();
                        formatString = "BMP";
                        break;

                    case ImgType.GIF:
                        encoder = new GifBitmapEncoder();
                        formatString = "GIF";
                        break;

                    case ImgType.JPG:
                        encoder = new JpegBitmapEncoder();
                        formatString = "JPG";
                        break;

                    case ImgType.PNG:
                        encoder = new PngBitmapEncoder();
                        formatString = "PNG";
                        break;

                    case ImgType.TIFF:
                        encoder = new TiffBitmapEncoder();
                        formatString = "TIFF";
                        break;

                    case ImgType.WMP:
                        encoder = new WmpBitmapEncoder();
                        formatString = "WMP";
                        break;

                    default:
                        encoder = new PngBitmapEncoder();
                        formatString = "PNG";
                        break;
                }

                //경로설정
                string? dirName = Path.GetDirectoryName(SrcImgFilePath);
                string fileName = Path.GetFileNameWithoutExtension(SrcImgFilePath);

                // A bare file name has no directory part, so the method returns null here without
                // logging.
                if (string.IsNullOrWhiteSpace(dirName))
                {
                    return null;
                }

                // The file name keeps the source's stem and takes the format name as its
                // extension.
                string tgtFilePath = Path.Combine(dirName, fileName) + $".{formatString}";

                // 3. 파일 저장
                encoder.Frames.Add(BitmapFrame.Create(srcBitmap));

                // The source was read whole at load (OnLoad) and its file released, so the same
                // path can be overwritten here.
                using (FileStream fileStream = new FileStream(tgtFilePath, FileMode.Create))
                {
                    encoder.Save(fileStream);
                }

                return tgtFilePath;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Copies a GDI+ bitmap into a WPF BitmapSource. The input bitmap is disposed in the
        /// finally on every path after the null check, so the caller must not use it afterwards.
        /// </summary>
        public static BitmapSource? BitmapToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            if (bitmap== null)
            {
                LogUtil.AddLog($"Src Bitmap is NULL", LogType.INFO);
                return null;
            }

            // GetHbitmap allocates a GDI bitmap handle that must be released; the finally block
            // frees it through NativeMethods.CallDeleteObject.
            IntPtr hBitmap = bitmap.GetHbitmap();

            try
            {
                // IntPtr.Zero means no palette, Int32Rect.Empty takes the whole bitmap, and
                // FromEmptyOptions keeps its original size.
                BitmapSource bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                // 강제로 GC 호출하여 핸들 시스템에 즉시 반환
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();

                return bitmapSource;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
            finally
            {
                // Runs on success and on failure, so the handle and the bitmap are released in
                // both cases.
                NativeMethods.CallDeleteObject(hBitmap);
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Decides from the pixel format alone, not from pixel values: the ten listed formats, the
        /// indexed palettes among them, give true, so a fully opaque Bgra32 image still counts,
        /// while formats such as Bgr24 or Bgr32 give false.
        /// </summary>
        public static bool BitmapSourceHasAlpha(BitmapSource? bitmapSrc)
        {
            try
            {
                if (bitmapSrc == null)
                {
                    LogUtil.AddLog("bitmapSrc is NULL", LogType.ERROR);
                    return false;
                }

                PixelFormat format = bitmapSrc.Format;

                // 1. 명시적으로 알파 채널이 포함된 포맷인지 확인
                bool hasExplicitAlpha =
                       format == PixelFormats.Bgra32
                    || format == PixelFormats.Pbgra32
                    || format == PixelFormats.Rgba64
                    || format == PixelFormats.Prgba64
                    || format == PixelFormats.Rgba128Float
                    || format == PixelFormats.Prgba128Float
                    || format == PixelFormats.Indexed8
                    || format == PixelFormats.Indexed4
                    || format == PixelFormats.Indexed2
                    || format == PixelFormats.Indexed1;

                return hasExplicitAlpha;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Works out the target size from options.MaxDimension, resamples and flattens when a
        /// resize is needed or the format counts as having alpha, then encodes JPEG at
        /// options.Quality. The result carries the bytes, size, quality and whether the data fits
        /// options.MaxBytes; null signals failure.
        /// </summary>
        public static ImageFileShrinkResult? BitmapSourceShrink(BitmapSource? bitmapSrc, ImageFileShrinkOptions? options = null)
        {
            // ------------------------------------------------------------------
            // 내부 함수 정의 시작
            // ------------------------------------------------------------------

            // 1) 지정 크기로 리사이즈 + 평탄화(배경색 지정 시)
            BitmapSource RenderScaled(BitmapSource src, int w, int s, Color? bg, bool hq)
            {
                // Draws src stretched into a w by s rectangle and renders it; the aspect ratio is
                // whatever the caller's w and s give.
                var dv = new DrawingVisual();
                RenderOptions.SetBitmapScalingMode(dv, hq ? BitmapScalingMode.HighQuality : BitmapScalingMode.LowQuality);

                using (DrawingContext dc = dv.RenderOpen())
                {
                    if (bg.HasValue)
                    {
                        // The background is painted first, so transparent source pixels blend onto
                        // it instead of staying transparent.
                        dc.DrawRectangle(new SolidColorBrush(bg.Value), null, new Rect(0, 0, w, s));
                    }

                    dc.DrawImage(src, new Rect(0, 0, w, s));
                }

                // At 96 DPI one device-independent unit is one pixel, so the w by s rectangle
                // drawn above fills the bitmap exactly.
                var rtb = new RenderTargetBitmap(w, s, 96, 96, PixelFormats.Pbgra32);
                rtb.Render(dv);
                // Freezing makes the bitmap read-only, so it can be reused as the source of the
                // next pass.
                rtb.Freeze();

                return rtb;
            }

            // 2) 단계적(피라미드) 다운샘플링 후 평탄화
            BitmapSource ResampleFlatten(BitmapSource src, int w, int h, Color bg, bool hq)
            {
                // Halving step by step before the final resize keeps each scaling pass small.
                // Example: 4000x3000 towards 1000x750 halves once to 2000x1500, stops because 1000
                // is not greater than 1000, then renders 1000x750 directly.
                BitmapSource current = src;
                int cw = current.PixelWidth;
                int ch = current.PixelHeight;

                // 절반 크기가 목표 크기보다 클 동안 절반씩 다운샘플링
                while (cw / 2 > w && ch / 2 > h)
                {
                    cw /= 2;
                    ch /= 2;
                    // Intermediate passes get no background, so the fill colour is applied only
                    // once, in the final pass.
                    current = RenderScaled(current, cw, ch, null, hq);
                }

                return RenderScaled(current, w, h, bg, hq);
            }

            // 3) JPEG 인코딩
            byte[] EncodeJpeg(BitmapSource src, int quality)
            {
                // Quality is clamped to the encoder's 1..100 range, so 0 becomes 1 and 150 becomes
                // 100.
                var enc = new JpegBitmapEncoder
                {
                    QualityLevel = Math.Clamp(quality, 1, 100)
                };
                var frame = BitmapFrame.Create(src);
                enc.Frames.Add(frame);

                using (var ms = new MemoryStream())
                {
                    enc.Save(ms);
                    // ToArray copies the encoded bytes out before the stream is disposed.
                    return ms.ToArray();
                }
            }
            // ------------------------------------------------------------------
            // 내부 함수 정의 끝
            // ------------------------------------------------------------------

            try
            {
                if (bitmapSrc == null)
                {
                    LogUtil.AddLog($"bitmapSrc is NULL", LogType.ERROR);
                    return null;
                }

                // A null options argument is replaced by a default instance, so the option reads
                // below need no null checks.
                options ??= new ImageFileShrinkOptions();

                var (targetW, targetH) = CalculateTargetSize(bitmapSrc.PixelWidth, bitmapSrc.PixelHeight, options.MaxDimension);
                // True when CalculateTargetSize returns anything other than the source's own pixel
                // size.
                bool resizeRequired = (targetW != bitmapSrc.PixelWidth || targetH != bitmapSrc.PixelHeight);
                // Computed apart from the resize decision, so even a source of the right size goes
                // through one flattening pass when this is true.
                bool hasAlpha = BitmapSourceHasAlpha(bitmapSrc);

                // JPEG는 알파 포맷을 직접 받지 못하므로 리사이즈 없이 원본 그대로라도 평탄화 패스를 한 번 거쳐 32bppPbgra로 래핑
                BitmapSource preprocessed =
                    (resizeRequired || hasAlpha)
                        ? ResampleFlatten(bitmapSrc, targetW, targetH, options.BackgroundColor, options.HighQualityScaling)
                        : bitmapSrc;

                var result = new ImageFileShrinkResult();

                if (options.Adaptive)
                {
                    return null;
                }
                else
                {
                    // Width and Height report the target size; when the source is used unchanged
                    // they equal its own size, since no resize was needed.
                    byte[] jpg = EncodeJpeg(preprocessed, options.Quality);
                    result.Data = jpg;
                    result.Width = targetW;
                    result.Height = targetH;
                    result.QualityUsed = options.Quality;
                    // The data is returned even when over the limit. Example: with MaxBytes
                    // 200000, a 180000-byte JPEG gives true and a 250000-byte one gives false.
                    result.WithinTarget = jpg.Length <= options.MaxBytes;
                }

                return result;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Builds a QR code at error-correction level Q and returns it as a frozen vector
        /// DrawingImage, or null on failure. With saveFile set it also renders a PNG and writes it
        /// to "qrCode.png".
        /// </summary>
        public static DrawingImage? MakeQRCode(string inputText, System.Windows.Media.Brush? lightModuleBrush = null, System.Windows.Media.Brush? darkModuleBrush = null, int pixelPerModule = 20, bool saveFile = true)
        {
            try
            {
                using (var qrGenerator = new QRCoder.QRCodeGenerator())
                using (var qrCodeData = qrGenerator.CreateQrCode(inputText, QRCoder.QRCodeGenerator.ECCLevel.Q))
                {
                    // Missing brushes default to black dark modules on a transparent background.
                    if (darkModuleBrush == null) darkModuleBrush = System.Windows.Media.Brushes.Black;
                    if (lightModuleBrush == null) lightModuleBrush = System.Windows.Media.Brushes.Transparent;

                    if(qrCodeData==null)
                    {
                        LogUtil.AddLog($"qrCodeData is NULL", LogType.ERROR);
                        return null;
                    }

                    // ② XAML 플러그 생성
                    using (var xaml = new QRCoder.Xaml.XamlQRCode(qrCodeData))
                    {
                        // The size gives each module pixelPerModule units, and the final true
                        // draws the quiet zone around the code.
                        DrawingImage qrCodeImage = xaml.GetGraphic(new Size(pixelPerModule, pixelPerModule), darkModuleBrush, lightModuleBrush, true);

                        // Freezing makes the drawing read-only and usable from other threads; the
                        // check avoids an exception when freezing isn't possible.
                        if (qrCodeImage.CanFreeze) qrCodeImage.Freeze();

                        if (saveFile)
                        {
                            var plugPng = new QRCoder.PngByteQRCode(qrCodeData);
                            // The PNG is rendered separately from the same QR data, with the same
                            // module size and quiet zone as the vector image.
                            var pngImageBytes = plugPng.GetGraphic(pixelPerModule, true);

                            var image = UtilUI.MakeBitmapImageFromByteArray(pngImageBytes,false);

                            // The relative path puts the file in the process's current directory,
                            // replacing it on every call; the save result is not checked and does
                            // not affect the return value.
                            BitmapSourceSaveToFile(image, "qrCode.png", ImgType.PNG);
                        }

                        return qrCodeImage;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }
    }
}
