using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LanvoRix;
using Color = System.Windows.Media.Color;
using Screen = System.Windows.Forms.Screen;

namespace FensaTia
{
    /// <summary>
    /// Image formats, the shrink options and result, image bytes decoded and encoded, and the screens'
    /// information.
    /// </summary>
    public static partial class UtilUI
    {
        /// <summary>
        /// Image file formats the encoders in UtilUI write.
        /// </summary>
        public enum ImgType
        {
            BMP,
            GIF,
            JPG,
            PNG,
            TIFF,
            WMP,
        }

        /// <summary>
        /// Options of BitmapSourceShrink: one JPEG encode at Quality, scaled to fit MaxDimension,
        /// flattened on BackgroundColor.
        /// </summary>
        public class ImageFileShrinkOptions
        {
            public int Quality { get; set; } = 85;
            public int MaxDimension { get; set; } = 1920;
            public long MaxBytes { get; set; } = 1024 * 1024;
            public Color BackgroundColor { get; set; } = Colors.White;
            public bool HighQualityScaling { get; set; } = true;
            public bool Adaptive { get; set; }
        }

        /// <summary>
        /// Result of BitmapSourceShrink.
        /// </summary>
        public class ImageFileShrinkResult
        {
            public byte[] Data { get; set; }
            public int ByteLength => Data?.Length ?? 0;
            public int Width { get; set; }
            public int Height { get; set; }
            public int QualityUsed { get; set; }
            public bool WithinTarget { get; set; }
        }

        /// <summary>
        /// Screen rectangles stored by AddObjLocation, by object name.
        /// </summary>
        private static readonly Dictionary<string, Rect> objPosDic = new();

        /// <summary>
        /// Number of screens, the screens, and the virtual-screen rectangle that covers them all.
        /// </summary>
        public static (int, System.Windows.Forms.Screen[], Rect) GetScreenInfo()
        {
            var screens = Screen.AllScreens;
            var bounds = new Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop,
                SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);
            return (screens.Length, screens, bounds);
        }

        /// <summary>
        /// Scales width and height so the longer side is at most maxDimension, keeping the aspect
        /// ratio; the size is returned unchanged when it already fits or maxDimension is not positive.
        /// </summary>
        public static (int, int) CalculateTargetSize(int width, int height, int maxDimension)
        {
            int longer = Math.Max(width, height);
            if (maxDimension <= 0 || longer <= maxDimension) return (width, height);

            double scale = (double)maxDimension / longer;
            return (Math.Max(1, (int)Math.Round(width * scale)), Math.Max(1, (int)Math.Round(height * scale)));
        }

        /// <summary>
        /// Decodes image bytes with metadata kept (so the rotation can be read from the result);
        /// with applyRotation the EXIF rotation is applied to the pixels. Null on failure.
        /// </summary>
        public static BitmapSource? MakeBitmapImageFromByteArray(this byte[] data, bool applyRotation = false)
        {
            try
            {
                if (data == null || data.Length == 0)
                {
                    LogUtil.AddLog("data is NULL or Empty", LogType.ERROR);
                    return null;
                }

                BitmapSource result;
                using (var ms = new MemoryStream(data))
                {
                    result = BitmapFrame.Create(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                }

                if (applyRotation) result = GetRotationTranformedImage(result);
                if (result.CanFreeze) result.Freeze();

                return result;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Decodes image bytes for BitmapSourceShrink, decoded down so the longer side is at most
        /// maxDimension; rotation is the image's EXIF rotation, not applied to the pixels. Null on
        /// failure.
        /// </summary>
        public static BitmapSource? MakeShrinkSourceFromByteArray(byte[] data, int maxDimension, out Rotation rotation)
        {
            rotation = Rotation.Rotate0;
            try
            {
                if (data == null || data.Length == 0)
                {
                    LogUtil.AddLog("data is NULL or Empty", LogType.ERROR);
                    return null;
                }

                using (var ms = new MemoryStream(data))
                {
                    var frame = BitmapFrame.Create(ms, BitmapCreateOptions.DelayCreation, BitmapCacheOption.OnLoad);
                    rotation = GetRotationFromImage(frame);
                    int width = frame.PixelWidth;
                    int height = frame.PixelHeight;

                    ms.Position = 0;
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = ms;
                    if (maxDimension > 0 && Math.Max(width, height) > maxDimension)
                    {
                        if (width >= height) image.DecodePixelWidth = maxDimension;
                        else image.DecodePixelHeight = maxDimension;
                    }
                    image.EndInit();
                    image.Freeze();

                    return image;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// PNG bytes of bitmapImage, or of bitmapSource when bitmapImage is null; null when both are.
        /// </summary>
        public static byte[]? MakeByteArrayFromBitmapImage(BitmapImage? bitmapImage, BitmapSource? bitmapSource = null)
        {
            try
            {
                BitmapSource? source = (BitmapSource?)bitmapImage ?? bitmapSource;
                if (source == null)
                {
                    LogUtil.AddLog("image is NULL", LogType.ERROR);
                    return null;
                }

                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                using (var ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    return ms.ToArray();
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
