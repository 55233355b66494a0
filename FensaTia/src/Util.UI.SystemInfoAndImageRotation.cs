/*
 * Collects facts about the machine and about named processes as log-ready text, lists USB hubs and
 * keyboards through WMI, and reads image orientation to build WPF rotation and flip transforms or
 * rotated bitmaps. Orientation is read along two separate paths. The WPF metadata query
 * System.Photo.Orientation feeds GetRotationFromImage and the rotated-bitmap helpers. The GDI+
 * property items parsed in GetImageFileExifInfo feed both MakeProperTransformOnImage overloads,
 * and only that path reports a mirror flip. Most public methods catch every exception, log its
 * type, message and stack trace at ERROR, and return a fallback such as null, an empty string,
 * Rotation.Rotate0 or false. The methods here keep no state between calls.
 */
using LanvoRix;
using Microsoft.Win32;
using QRCoder;
using QRCoder.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace FensaTia
{
    public static partial class UtilUI
    {
        /// <summary>
        /// 프로세스 정보 얻기
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="useEtcVersion"></param>
        /// <returns></returns>
        public static string GetExtProcessInfo(string procName, bool useEtcVersion = false, string etcFilePath = "")
        {
            // Everything after the name check runs inside this try, including each MainModule
            // access. Reading MainModule of a process this one cannot open can throw, and the
            // catch turns that into a "Name : x Error -> message" string instead of an exception.
            try
            {
                StringBuilder sb = new StringBuilder();
                // A null or blank name is rejected before any process lookup and yields a "Not
                // Exists!" message, logged at ERROR rather than INFO.
                if(string.IsNullOrWhiteSpace(procName))
                {
                    LogUtil.AddLog("Target ProcName NULL", LogType.ERROR);
                    return $"Name : {procName} -> Not Exists!";
                }
                // GetProcessesByName matches the name without an ".exe" extension and can return
                // several processes. Only the first one returned is reported, so with two running
                // instances the text describes just one of them.
                Process findProc = Process.GetProcessesByName(procName).FirstOrDefault();
                if (findProc != null)
                {
                    // The extra file changes the output only when it exists and ends in .ini. A
                    // missing file logs a WARN, and a file with any other extension gets the same
                    // two lines as the plain branch below.
                    if (useEtcVersion)
                    {
                        if (string.IsNullOrWhiteSpace(etcFilePath) || !File.Exists(etcFilePath))
                        {
                            LogUtil.AddLog("File Path Invalid or Not Exists! Use FileVersion Attr", LogType.WARN);
                            sb.AppendLine($"Name : {findProc.ProcessName} / FileName : {findProc.MainModule?.FileName} / ModuleName: {findProc.MainModule?.ModuleName}");
                            sb.AppendLine($"FileVersionInfo: {findProc.MainModule?.FileVersionInfo} ");
                        }
                        else
                        {
                            // ToLower makes the extension test case-insensitive, so "Config.INI"
                            // also takes this branch.
                            if (Path.GetExtension(etcFilePath).ToLower() == ".ini")
                            {
                                StringBuilder sbIni = new StringBuilder();
                                StringBuilder sbPub = new StringBuilder();
                                // Both calls read the key Version from two different sections into
                                // 255-character buffers, passing "NONE" as the default value, and
                                // both results go on the same output line.
                                NativeMethods.CallGetPrivateProfileString("AAA", "Version", "NONE", sbIni, 255, etcFilePath);
                                NativeMethods.CallGetPrivateProfileString("BBB", "Version", "NONE", sbPub, 255, etcFilePath);
                                sb.AppendLine($"Name : {findProc.ProcessName} / FileName : {findProc.MainModule?.FileName} / ModuleName: {findProc.MainModule?.ModuleName} / ComModuleVer: {sbIni.ToString()} / PubKeyVer: {sbPub.ToString()}");
                                sb.AppendLine($"FileVersionInfo: {findProc.MainModule?.FileVersionInfo} ");
                            }
                            else
                            {
                                sb.AppendLine($"Name : {findProc.ProcessName} / FileName : {findProc.MainModule?.FileName} / ModuleName: {findProc.MainModule?.ModuleName}");
                                sb.AppendLine($"FileVersionInfo: {findProc.MainModule?.FileVersionInfo} ");
                            }
                        }
                    }
                    else
                    {
                        sb.AppendLine($"Name : {findProc.ProcessName} / FileName : {findProc.MainModule?.FileName} / ModuleName: {findProc.MainModule?.ModuleName}");
                        sb.AppendLine($"FileVersionInfo: {findProc.MainModule?.FileVersionInfo} ");
                    }
                }
                else
                {
                    // A name that matches no running process is not treated as an error: the
                    // message is logged at INFO with the other results.
                    sb.AppendLine($"Name : {procName}  -> Process Not Exists!");
                }
                // Every path through the try, including the not-found one, logs the full text at
                // INFO before returning it.
                string result = sb.ToString();
                LogUtil.AddLog(result, LogType.INFO);
                return result;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return $"Name : {procName} Error -> {e.Message}";
            }
        }

        /// <summary>
        /// 시스템 환경 정보 가져오기
        /// </summary>
        /// <returns></returns>
        public static string GetSysEnvInfo(bool asSimple = false, bool asOneLine = false)
        {
            try
            {
                OperatingSystem osVer = Environment.OSVersion;

                string coreCount = "";
                string logicalProcessors = "";
                String processorCoreClock = "";
                string cpuName = "";

                (int, Screen[], Rect) screens = GetScreenInfo();
                // Each screen's name, primary flag, colour depth, bounds and working area are
                // written to the console as a side effect. The returned text uses only the screen
                // count in Item1 and the Rect in Item3.
                foreach (Screen screen in screens.Item2)
                {
                    Console.WriteLine($"{screen.DeviceName} / {screen.Primary} / {screen.BitsPerPixel} / {screen.Bounds} / {screen.WorkingArea} ");
                }

                string osInfo = null;
                // The simple form keeps machine, user, processor count, drives, screen count,
                // screen size and directory. The detailed form adds domain, interactivity, the
                // 64-bit flags and the processor fields.
                if (asSimple)
                {
                    osInfo = $"Machine:{Environment.MachineName}, User:{Environment.UserName}, CPU#:{Environment.ProcessorCount}, Drives:{string.Join(", ", Environment.GetLogicalDrives())}, Screen#:{screens.Item1}, ScreenSize:{screens.Item3}, Dir:{Environment.CurrentDirectory}";
                }
                else
                {
                    osInfo = $"[Sys Info] Machine:{Environment.MachineName}, User:{Environment.UserName}, UserDomain:{Environment.UserDomainName}, UserInteractive:{Environment.UserInteractive}, Is64BitOS:{Environment.Is64BitOperatingSystem}, Is64BitProc:{Environment.Is64BitProcess}, CpuName:{cpuName}, CPU#:{Environment.ProcessorCount}, Core#:{coreCount}, LogicalCore#:{logicalProcessors}, Clock:{processorCoreClock}MHz, Screen#:{screens.Item1}, ScreenSize:{screens.Item3}, CurDir:{Environment.CurrentDirectory}, Drives:{string.Join(", ", Environment.GetLogicalDrives())}";
                }

                string osVersionInfo = $"[OS Ver] Platform:{Environment.OSVersion.Platform}, Ver:{Environment.OSVersion.Version}, ServicePack: {Environment.OSVersion.ServicePack}";

                string architecureInfo = $"[Architecure] Proc Archi:{RuntimeInformation.ProcessArchitecture}, OS Archi:{RuntimeInformation.OSArchitecture}, OS Desc:{RuntimeInformation.OSDescription}";


                string netInfo = $"[.NET] {Environment.Version}({RuntimeInformation.FrameworkDescription})";

                // The current Windows identity is fetched in both modes. In simple mode only its
                // account name is used.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();

                string userInfo = null;
                if (asSimple)
                {
                    userInfo = "[USER] Name:" + identity.Name;
                }
                else
                {
                    userInfo = $"[USER] Token: {identity.Token}, Name: {identity.Name}, Group: {identity.Groups}";
                }


                string result = null;
                // Simple output is two lines, the .NET line and then the system line, with no
                // trailing newline. Detailed output is five lines, each followed by a newline,
                // ending with the user line.
                if (asSimple)
                {
                    result = netInfo + Environment.NewLine + osInfo;
                }
                else
                {
                    result = $"{osInfo}{Environment.NewLine}{osVersionInfo}{Environment.NewLine}{architecureInfo}{Environment.NewLine}{netInfo}{Environment.NewLine}{userInfo}{Environment.NewLine}";
                }

                // The line breaks are passed to the ReplaceNewLine extension with "|" as the
                // replacement, giving single-line text for one log entry.
                if (asOneLine)
                    result = result.ReplaceNewLine("|");

                return result;
            }
            catch (Exception e)
            {
                // A failure anywhere while the parts are built returns an empty string, never
                // partial text, because result is only assigned after every part exists.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return "";
            }
        }

        /// <summary>
        /// USB 장치 정보 가져오기
        /// </summary>
        /// <returns></returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static ObservableCollection<USBDevInfo> GetUSBDevice()
        {
            // The collection is created before the try so that the normal path and the catch
            // return the same instance. Items added before a failure stay in it, so a caller can
            // receive a partial list.
            ObservableCollection<USBDevInfo> result = new ObservableCollection<USBDevInfo>();
            try
            {

                // When the OS is not Windows or Util.IsWmiEnable is false, nothing is queried and
                // the empty collection is returned.
                if (OperatingSystem.IsWindows())
                {
                    if (Util.IsWmiEnable)
                    {
                        using ManagementObjectSearcher WmiSearcher = new ManagementObjectSearcher("Select * From Win32_USBHub");
                        {
                            // Each Win32_USBHub row becomes one USBDevInfo built from four
                            // properties in the order DeviceID, Name, PNPDeviceID, Description. A
                            // null property value becomes a null string through the cast, and any
                            // exception raised here is logged by the catch.
                            using (var WmiCol = WmiSearcher.Get())
                            {
                                foreach (var item in WmiCol)
                                {
                                    result.Add(new USBDevInfo((string)item.GetPropertyValue("DeviceID"), (string)item.GetPropertyValue("Name"), (string)item.GetPropertyValue("PNPDeviceID"), (string)item.GetPropertyValue("Description")));
                                }
                                WmiCol.Dispose();
                            }
                        }
                    }
                }

                return result;

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return result;
            }
        }

        /// <summary>
        /// 키보드 이름들 얻기
        /// </summary>
        /// <returns></returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static List<string> GetKeyboardNames()
        {
            // Returns null, not an empty list, when not on Windows, when Util.IsWmiEnable is
            // false, or on any exception, so callers must check for null.
            try
            {
                if (OperatingSystem.IsWindows())
                {
                    if (Util.IsWmiEnable)
                    {
                        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Keyboard"))
                        {
                            using (ManagementObjectCollection collection = searcher.Get())
                            {
                                // Each keyboard object contributes the value of its Description
                                // property, normally one entry per keyboard. A Description that is
                                // not a string becomes a null entry through the as cast.
                                List<string> result = collection?
                                .Cast<ManagementBaseObject>()
                                .SelectMany(keyboard => keyboard.Properties.Cast<PropertyData>()
                                .Where(k => k.Name == "Description")
                                .Select(k => k.Value as string))
                                .ToList();
                                // Each name is echoed to the console after "keyboard" and a tab.
                                // This does not change the list that is returned.
                                foreach (var k in result)
                                {
                                    Console.WriteLine($"keyboard\t" + k);
                                }
                                return result;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }


        /// <summary>
        /// BitmapSource 회전값 얻기
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Rotation GetRotationFromImage(BitmapSource source)
        {
            // Starts at Rotate0 so that missing metadata, a missing orientation entry or an
            // exception all report no rotation.
            Rotation result = Rotation.Rotate0;
            try
            {
                string query = $"System.Photo.Orientation";
                // The as cast gives null for a source without BitmapMetadata. The null-conditional
                // ContainsQuery then yields null, which is not equal to true, so the lookup is
                // skipped.
                BitmapMetadata? metaData = source.Metadata as BitmapMetadata;
                if (metaData?.ContainsQuery(query) == true)
                {
                    object? queryResult = metaData.GetQuery(query);
                    if (queryResult != null)
                    {
                        // Convert.ToUInt16 accepts any boxed numeric type, so the stored value
                        // need not be a ushort. Only three codes are mapped: 6 gives Rotate90, 3
                        // gives Rotate180 and 8 gives Rotate270. The mirrored codes 2, 4, 5 and 7
                        // and every other value give Rotate0.
                        switch (Convert.ToUInt16(queryResult))
                        {
                            case 6:
                                result = Rotation.Rotate90; break;
                            case 3:
                                result = Rotation.Rotate180; break;
                            case 8:
                                result = Rotation.Rotate270; break;
                            default:
                                result = Rotation.Rotate0; break;
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return result;
            }
        }

        /// <summary>
        /// 이미지 파일로 부터 Rotation 정보 추출하기
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Rotation GetImageRotationFromFile(string filePath)
        {
            // A blank or missing path gives Rotate0 without opening anything.
            if(String.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return Rotation.Rotate0;
            }
            // BitmapFrame.Create is evaluated before GetRotationFromImage enters its try, so a
            // file that exists but cannot be decoded throws to the caller instead of returning
            // Rotate0. DelayCreation defers creating the frame until it is needed, and
            // BitmapCacheOption.None keeps no cached copy.
            return GetRotationFromImage(BitmapFrame.Create(
                         new Uri(filePath),
                         BitmapCreateOptions.DelayCreation,
                         BitmapCacheOption.None));
        }

        /// <summary>
        /// 스트림 이미지로 부터 Rotation 정보 추출하기
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static Rotation GetImageRotationFromStream(Stream stream)
        {
            // A null stream gives Rotate0. Any other stream goes to BitmapFrame.Create outside
            // GetRotationFromImage's try, so decode errors reach the caller, as in the file
            // overload.
            if (stream == null)
            {
                return Rotation.Rotate0;
            }
            return GetRotationFromImage(BitmapFrame.Create(
                         stream,
                         BitmapCreateOptions.DelayCreation,
                         BitmapCacheOption.None));
        }

        /// <summary>
        /// 이미지 비트맵으로 부터 Rotation 얻기
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static Rotation? GetImageRotationFromBitmapSource(BitmapSource bitmap)
        {
            // The return type is nullable, but every path here yields a value: Rotate0 for null
            // input, otherwise the result of the metadata query on a new BitmapFrame wrapping the
            // bitmap.
            if (bitmap == null)
            {
                return Rotation.Rotate0;
            }
            return GetRotationFromImage(BitmapFrame.Create(bitmap));
        }

        /// <summary>
        /// 이미지 파일로 부터 EXIF 정보 얻기
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static ExifInfo GetImageFileExifInfo(string filePath, string queryItem = "")
        {
            // Returns null for a blank path, a missing file or any exception, including a file
            // GDI+ cannot open as an image. A readable image with none of the handled tags still
            // returns a non-null ExifInfo whose fields were never assigned.
            try
            {
                if (String.IsNullOrWhiteSpace(filePath))
                {
                    LogUtil.AddLog($"saveFilePath is EMPTY!", LogType.INFO);
                    return null;
                }
                if (!File.Exists(filePath))
                {
                    LogUtil.AddLog($"File Not Exists!", LogType.INFO);
                    return null;
                }
                

                ExifInfo resultExifInfo = new ExifInfo();

                StringBuilder sbLog = new StringBuilder();

                // The Bitmap is disposed once its property items are copied, so the file is not
                // held open.
                PropertyItem[] propItems;
                using (Bitmap exifBitmap = new Bitmap(filePath)) propItems = exifBitmap.PropertyItems;
                // These holders are keyed by value type, not by tag. For each item the type switch
                // first decodes the bytes into the holder for its PropertyItem.Type, and the tag
                // switch then copies whichever holder fits that tag.
                byte gpsVer = 0;
                Int16 bitsPerSample = -1;
                Int32 imageLen = -1;
                double brightnessValue = -1;

                string processingSoftString = "";

                string exifVsString = "";

                // Counts every property item that has a value, whether or not its tag is handled
                // below.
                int totalCount = 0;


                foreach (var propItem in propItems)
                {
                    // Items with no value are skipped entirely and are not counted in totalCount.
                    if (propItem != null && propItem.Value != null)
                    {
                        //https://learn.microsoft.com/ko-kr/dotnet/api/system.drawing.imaging.propertyitem.type?view=windowsdesktop-9.0&f1url=%3FappId%3DDev17IDEF1%26l%3DKO-KR%26k%3Dk(System.Drawing.Imaging.PropertyItem.Type);k(DevLang-csharp)%26rd%3Dtrue
                        switch (propItem.Type)
                        {
                            // Type 1 is a byte array, and only its leading byte is kept, so a
                            // value of several bytes is reduced to its first.
                            case 0x1:
                                gpsVer = propItem.Value[0];
                                break;

                            // Type 2 is ASCII text, decoded byte for byte, and any terminating
                            // zero byte stays in the string.
                            case 0x2:
                                processingSoftString = Encoding.ASCII.GetString(propItem.Value);
                                break;
                            // Type 3 is an unsigned short read as a signed Int16 from the first
                            // two bytes, so values above 32767 turn negative. On a little-endian
                            // machine the bytes 06 00 give 6.
                            case 0x3:
                                bitsPerSample = BitConverter.ToInt16(propItem.Value, 0);
                                break;
                            // Type 4 is an unsigned 32-bit long read as Int32 from the first four
                            // bytes into imageLen.
                            case 0x4:
                                imageLen = BitConverter.ToInt32(propItem.Value, 0);
                                break;
                            // Only the first rational is read, from bytes 0 to 3 and 4 to 7. For
                            // the three rationals 37/1, 30/1 and 0/1 the result is 37. A zero
                            // denominator gives infinity or NaN rather than an exception, because
                            // the division is done in double.
                            case 0x5:
                                // PropertyItem types 5 and 10 are rational values of two 32-bit
                                // integers, not IEEE doubles, so the first numerator is divided
                                // by its denominator.
                                brightnessValue = BitConverter.ToUInt32(propItem.Value, 0) / (double)BitConverter.ToUInt32(propItem.Value, 4);
                                break;
                            // Types 6, 7 and 8 all become the whole value as hyphen-separated hex,
                            // so the bytes 01 AB become "01-AB", stored in the string the version
                            // tag later uses.
                            case 0x6:
                                exifVsString = BitConverter.ToString(propItem.Value);
                                break;
                            case 0x7:
                                exifVsString = BitConverter.ToString(propItem.Value);
                                break;
                            case 0x8:
                                exifVsString = BitConverter.ToString(propItem.Value);
                                break;

                            // Type 9 is a signed 32-bit long and shares imageLen with type 4.
                            case 0x9:
                                imageLen = BitConverter.ToInt32(propItem.Value, 0);
                                break;
                            // Type 10 is the signed rational: both halves are read as Int32, so a
                            // numerator of -3 over 2 gives -1.5.
                            case 0xa:
                                brightnessValue = BitConverter.ToInt32(propItem.Value, 0) / (double)BitConverter.ToInt32(propItem.Value, 4);
                                break;
                        }

                        // Reset for every item so that a flip found on one orientation item cannot
                        // carry over into the next.
                        int angleConverted = 0;
                        string flipInfo = "";

                        switch (propItem.Id)
                        {
                            // Each tag copies the holder that this same item filled a moment
                            // earlier, because the type switch runs first. For example, a Model
                            // item of type 2 fills processingSoftString, which is then stored in
                            // Model.
                            case 0x0000b://		Processing Software
                                sbLog.AppendLine($"#[EXIF]ProcessingSoftware:{processingSoftString}");
                                resultExifInfo.ProcessingSoftware = processingSoftString;
                                break;

                            //--Basic 
                            case 0x101://		Image Length
                                sbLog.AppendLine($"#[EXIF]ImageLength:{imageLen}");
                                resultExifInfo.ImageLength = imageLen;
                                break;
                            case 0x102://		BitsPerSample
                                sbLog.AppendLine($"#[EXIF]BitsPerSample:{bitsPerSample}");
                                resultExifInfo.BitsPerSample = bitsPerSample;
                                break;
                            // Compression is a short like BitsPerSample, so it reuses
                            // bitsPerSample, which this same item has just filled.
                            case 0x103://		Compression
                                sbLog.AppendLine($"#[EXIF]Compression:{bitsPerSample}");
                                resultExifInfo.Compression = bitsPerSample;
                                break;
                            case 0x10f://		Maker
                                sbLog.AppendLine($"#[EXIF]Maker:{processingSoftString}");
                                resultExifInfo.Maker = processingSoftString;
                                break;
                            case 0x110://		Model
                                sbLog.AppendLine($"#[EXIF]Model:{processingSoftString}");
                                resultExifInfo.Model = processingSoftString;
                                break;
                            // Orientation is a type 3 short, so its code sits in bitsPerSample.
                            // Code 7 gives angle 270 with "L-R Flip", so Orientation becomes 270
                            // and OrientationIsFlipped becomes true. Code 6 gives 90 unflipped,
                            // and a code outside 1 to 8 leaves angle 0 with no flip.
                            case 0x112://		Orientation
                                switch (bitsPerSample)
                                {
                                    case 1: angleConverted = 0; break;
                                    case 2: angleConverted = 0; flipInfo = $"L-R Flip"; break;
                                    case 5: angleConverted = 90; flipInfo = $"L-R Flip"; break;
                                    case 6: angleConverted = 90; break;
                                    case 3: angleConverted = 180; break;
                                    case 4: angleConverted = 180; flipInfo = $"L-R Flip"; break;
                                    case 8: angleConverted = 270; break;
                                    case 7: angleConverted = 270; flipInfo = $"L-R Flip"; break;
                                }
                                sbLog.AppendLine($"#[EXIF]Orientation: Angle = {angleConverted}, MoreInfo({flipInfo})");
                                resultExifInfo.Orientation = angleConverted;
                                // The flag is derived from the marker text, so it is true exactly
                                // for codes 2, 4, 5 and 7.
                                resultExifInfo.OrientationIsFlipped = !String.IsNullOrWhiteSpace(flipInfo);
                                break;
                            case 0x131://		Software
                                sbLog.AppendLine($"#[EXIF]Software:{processingSoftString}");
                                resultExifInfo.Software = processingSoftString;
                                break;
                            // BrightnessValue is a signed rational, so it is filled by the type 10
                            // branch.
                            case 0x9203://		BrightnessValue
                                sbLog.AppendLine($"#[EXIF]BrightnessValue:{brightnessValue}");
                                resultExifInfo.BrightnessValue = brightnessValue;
                                break;

                            //--GPS INFO
                            case 0x00://		GPS Ver
                                sbLog.AppendLine($"#[EXIF]GPSVersionID:{gpsVer}");
                                resultExifInfo.GPSVersionID = gpsVer;
                                break;
                            case 0x01://		GPS LAT REF
                                sbLog.AppendLine($"#[EXIF]GPSLatitudeRef(N/S):{processingSoftString}");
                                resultExifInfo.GPSLatitudeRef = processingSoftString;
                                break;
                            // Latitude and longitude are rationals, and only the first one, the
                            // degrees, reaches these fields. North or south and east or west are
                            // kept only in the separate Ref strings.
                            case 0x02://		GPS LATITUDE
                                sbLog.AppendLine($"#[EXIF]GPSLatitude:{brightnessValue}");
                                resultExifInfo.GPSLatitude = brightnessValue;
                                break;
                            case 0x03://		GPS LONG REF
                                sbLog.AppendLine($"#[EXIF]GPSLongitudeRef(E/W):{processingSoftString}");
                                resultExifInfo.GPSLongitudeRef = processingSoftString;
                                break;
                            case 0x04://		GPS LONGITUDE
                                sbLog.AppendLine($"#[EXIF]GPSLongitude:{brightnessValue}");
                                resultExifInfo.GPSLongitude = brightnessValue;
                                break;
                            // The altitude reference is a single byte, so it shares gpsVer with
                            // the GPS version.
                            case 0x05://		GPS ALTI REF
                                sbLog.AppendLine($"#[EXIF]GPSAltitudeRef(Sea Level):{gpsVer}");
                                resultExifInfo.GPSAltitudeRef = gpsVer;
                                break;
                            case 0x06://		GPS ALTITUDE
                                sbLog.AppendLine($"#[EXIF]GPSAltitude:{brightnessValue}");
                                resultExifInfo.GPSAltitude = brightnessValue;
                                break;
                            // GPSTimeStamp holds three rationals, and only the first, the hour, is
                            // kept.
                            case 0x07://		GPS 시간
                                sbLog.AppendLine($"#[EXIF]GPSTimeStamp:{brightnessValue}");
                                resultExifInfo.GPSTimeStamp = brightnessValue;
                                break;
                            case 0x08://		GPS 위성
                                sbLog.AppendLine($"#[EXIF]GPSSatellites:{processingSoftString}");
                                resultExifInfo.GPSSatellites = processingSoftString;
                                break;
                            // The EXIF version arrives as type 7, so it is stored as hex text
                            // rather than as characters.
                            case 0x9000://		EXIF Version
                                sbLog.AppendLine($"#[EXIF]ExifVersion:{exifVsString}");
                                resultExifInfo.ExifVersion = exifVsString;
                                break;
                        }
                        totalCount++;
                    }
                }
                // All tag lines are logged together in one INFO entry after the loop, headed by
                // the item count.
                LogUtil.AddLog($"#[EXIF]Total Item Count : {totalCount}\r\n{sbLog.ToString()}", LogType.INFO);
                return resultExifInfo;
            }
            catch(Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Fills the caller's transforms from the EXIF orientation. CenterX and CenterY are set to
        /// 0.5, which is an absolute position in the transforms' coordinate space, not a relative
        /// one. ScaleX is set to -1 for a flipped image and to 1 otherwise, so a reused transform
        /// keeps no earlier flip. Returns false when no EXIF info could be read.
        /// </summary>
        public static bool MakeProperTransformOnImage(string filePath, ref RotateTransform rotateTransform, ref ScaleTransform scaleTransform, string queryItem = "")
        {
            try
            {
                // GetImageFileExifInfo returns null for a blank, missing or unreadable file, so
                // this returns false and leaves both transforms untouched.
                ExifInfo info = GetImageFileExifInfo(filePath);
                if(info != null)
                {
                    rotateTransform.CenterX = rotateTransform.CenterY = 0.5;
                    scaleTransform.CenterX = scaleTransform.CenterY = 0.5;
                    rotateTransform.Angle = info.Orientation;
                    if(info.OrientationIsFlipped)
                    {
                        scaleTransform.ScaleX = -1;
                    }
                    else
                    {
                        scaleTransform.ScaleX = 1;
                    }
                    return true;
                }
                return false;
            }
            catch(Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Builds new transforms instead of filling the caller's. Both centres are 0.5, the angle
        /// is the EXIF orientation, and ScaleX is -1 only for a flipped orientation, otherwise the
        /// ScaleTransform default of 1. Returns (null, null) when no EXIF info is read or any step
        /// throws, so either both elements are set or both are null.
        /// </summary>
        public static (RotateTransform?, ScaleTransform?) MakeProperTransformOnImage(string filePath, string queryItem = "")
        {
            try
            {
                ExifInfo info = GetImageFileExifInfo(filePath);
                if (info != null)
                {
                    RotateTransform _rotateTransform = new RotateTransform() { CenterX = 0.5,CenterY = 0.5};
                    ScaleTransform _scaleTransform = new ScaleTransform() { CenterX = 0.5, CenterY = 0.5 };
                    _rotateTransform.Angle = info.Orientation;
                    if (info.OrientationIsFlipped)
                    {
                        _scaleTransform.ScaleX = -1;
                    }
                    return (_rotateTransform,_scaleTransform);
                }
                return (null,null);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return (null, null); ;
            }
        }


        /// <summary>
        /// 회전 정보로 부터 각도 얻기
        /// </summary>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public static double GetAngleFromRotation(Rotation rotation)
        {

            // Maps each Rotation to degrees for a RotateTransform, so Rotate270 gives 270. Rotate0
            // and any value outside the three named ones give 0.
            return rotation switch
            {
                Rotation.Rotate90 => 90,
                Rotation.Rotate180 => 180,
                Rotation.Rotate270 => 270,
                _ => 0,
            };
        }

        /// <summary>
        /// BitmapFrame으로 부터 RotateTranform 정보 얻기
        /// </summary>
        /// <param name="bitmapFrame"></param>
        /// <returns></returns>
        private static RotateTransform GetRotationTranformFromImage(BitmapFrame bitmapFrame)
        {
            // Reads the orientation with an unboxing cast to ushort rather than Convert, so a
            // value stored as another numeric type throws and the catch returns null instead of a
            // zero-degree transform.
            try
            {
                // The zero-degree transform is kept unless the code is 6, 3 or 8, so mirrored
                // codes give no rotation.
                RotateTransform rotateTransform = new RotateTransform(0);
                string query = $"System.Photo.Orientation";
                BitmapMetadata? metaData = bitmapFrame.Metadata as BitmapMetadata;
                if (metaData?.ContainsQuery(query) == true)
                {
                    object? queryResult = metaData.GetQuery(query);
                    if (queryResult != null)
                    {

                        switch ((ushort)queryResult)
                        {
                            case 6:
                                rotateTransform = new RotateTransform(90); break;
                            case 3:
                                rotateTransform = new RotateTransform(180); break;
                            case 8:
                                rotateTransform = new RotateTransform(270); break;
                        }
                    }
                }

                return rotateTransform;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// BitmapSource로 부터 회전 변환된 BitmapSource 얻기
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static BitmapSource GetRotationTranformedImage(BitmapSource bitmap, bool removeWIC = false)
        {
            try
            {
                // A null input returns null without logging.
                if(bitmap == null)
                {
                    return null;
                }
                // The angle comes from the bitmap's own metadata. When it maps to Rotate0, the
                // very same instance is returned, possibly unfrozen, so callers cannot count on a
                // new or frozen object.
                Rotation rotateInfo = UtilUI.GetRotationFromImage(bitmap);
                if(rotateInfo == Rotation.Rotate0)
                {
                    return bitmap;
                }
                RotateTransform rotateTransform = new RotateTransform(GetAngleFromRotation(rotateInfo));
                // TransformedBitmap accepts only quarter-turn angles, and GetAngleFromRotation
                // yields only 0, 90, 180 or 270.
                TransformedBitmap tmpBitmap = new TransformedBitmap(bitmap, rotateTransform);
                // Freezing makes the rotated bitmap read-only and usable from threads other than
                // the one that created it.
                if(tmpBitmap.CanFreeze)
                {
                    tmpBitmap.Freeze();
                }

                // removeWIC copies the rotated pixels into a WriteableBitmap, so the result no
                // longer wraps the TransformedBitmap and its source. The copy is frozen as well.
                if(removeWIC)
                {
                    WriteableBitmap wbmPrc = new WriteableBitmap(tmpBitmap);
                    wbmPrc.Freeze();
                    return wbmPrc;
                }
                else
                {
                    return tmpBitmap;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// BitmapSource로 부터 회전 변환된 TransformedBitmap 부터 얻기
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public static BitmapSource GetTranformedImageFromRotation(BitmapSource bitmap, Rotation rotation = Rotation.Rotate0)
        {
            try
            {
                if (bitmap == null)
                {
                    return null;
                }

                // The rotation comes from the caller, not from metadata. Even Rotate0 produces a
                // new TransformedBitmap with a zero-degree transform, and the result is not
                // frozen.
                RotateTransform rotateTransform = GetRotationTranformFromRotation(rotation);

                return new TransformedBitmap(bitmap, rotateTransform);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Rotation 정보로 부터 RotateTransform 회전 변환 정보 얻기
        /// </summary>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private static RotateTransform GetRotationTranformFromRotation(Rotation rotation = Rotation.Rotate0)
        {
            // A new transform is made on every call, so a caller may change or freeze the one it
            // receives without affecting any other caller. Values other than the three named
            // rotations keep zero degrees.
            RotateTransform rotateTransform = new RotateTransform(0);
            switch (rotation)
            {
                case Rotation.Rotate90:
                    rotateTransform = new RotateTransform(90); break;
                case Rotation.Rotate180:
                    rotateTransform = new RotateTransform(180); break;
                case Rotation.Rotate270:
                    rotateTransform = new RotateTransform(270); break;
            }
            return rotateTransform;
        }

        /// <summary>
        /// BitmapSource 복사본 얻기
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static BitmapSource DeepCopyImage(BitmapSource source)
        {
            try
            {
                // A null source returns null, and any exception from the copy is logged and also
                // returns null.
                if (source == null)
                {
                    return null;
                }
                // The WriteableBitmap constructor copies the source pixels into a new buffer, so
                // later changes to the source do not reach the copy. Freezing makes the copy
                // immutable and shareable across threads.
                WriteableBitmap wbmPrc = new WriteableBitmap(source);
                wbmPrc.Freeze();
                return wbmPrc;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }
    }
}
