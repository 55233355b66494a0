using System.Runtime.InteropServices;

namespace FensaTia
{
    /// <summary>
    /// RAWINPUTHEADER of the Win32 Raw Input API.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RawInputHeader
    {
        public uint Type;
        public uint Size;
        public IntPtr Device;
        public IntPtr WParam;
    }

    /// <summary>
    /// RAWMOUSE of the Win32 Raw Input API.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RawMouse
    {
        public ushort Flags;
        public ushort ButtonFlags;
        public ushort ButtonData;
        public uint RawButtons;
        public int LastX;
        public int LastY;
        public uint ExtraInformation;
    }

    /// <summary>
    /// RAWKEYBOARD of the Win32 Raw Input API.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RawKeyboard
    {
        public ushort MakeCode;
        public ushort Flags;
        public ushort Reserved;
        public ushort VKey;
        public uint Message;
        public uint ExtraInformation;
    }

    /// <summary>
    /// RAWINPUT as a 64-bit process receives it: the device data follows the 24-byte header.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct RawInput64
    {
        [FieldOffset(0)] public RawInputHeader Header;
        [FieldOffset(24)] public RawMouse Mouse;
        [FieldOffset(24)] public RawKeyboard Keyboard;
    }

    /// <summary>
    /// RAWINPUT as a 32-bit process receives it: the device data follows the 16-byte header.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct RawInput32
    {
        [FieldOffset(0)] public RawInputHeader Header;
        [FieldOffset(16)] public RawMouse Mouse;
        [FieldOffset(16)] public RawKeyboard Keyboard;
    }
}
