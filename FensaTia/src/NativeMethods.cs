using System.Runtime.InteropServices;
using System.Text;

namespace FensaTia
{
    /// <summary>
    /// FLASHWINFO of FlashWindowEx.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FlashInfo
    {
        public uint Size;
        public IntPtr WindowHandle;
        public uint Flag;
        public uint Count;
        public uint Timeout;
    }

    /// <summary>
    /// OSVERSIONINFOEXW of RtlGetVersion.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OSVERSIONINFOEX
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
        public ushort wServicePackMajor;
        public ushort wServicePackMinor;
        public ushort wSuiteMask;
        public byte wProductType;
        public byte wReserved;
    }

    /// <summary>
    /// Win32 calls UtilUI makes.
    /// </summary>
    public static class NativeMethods
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hWnd, bool invert);

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FlashInfo flashInfo);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("ntdll.dll")]
        private static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

        public static bool CallDeleteObject(IntPtr hObject) => DeleteObject(hObject);

        public static int CallGetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
            => GetPrivateProfileString(section, key, def, retVal, size, filePath);

        public static bool CallFlashWindow(IntPtr hWnd, bool invert) => FlashWindow(hWnd, invert);

        public static bool CallFlashWindowEx(ref FlashInfo flashInfo) => FlashWindowEx(ref flashInfo);

        public static IntPtr CallGetConsoleWindow() => GetConsoleWindow();

        public static int CallRtlGetVersion(ref OSVERSIONINFOEX versionInfo) => RtlGetVersion(ref versionInfo);
    }
}
