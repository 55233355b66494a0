using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace DorleZo;

/// <summary>
/// Base of the windows made through NewWindow (MainWindowBase, DialogWindowBase). WindowStateEx adds
/// FullScreen to the WPF WindowState; the view models show, hide and activate their windows and move
/// the main window from one screen to the next through the methods here.
/// </summary>
public class WindowBase : Window
{
    public static readonly DependencyProperty WindowStateExProperty = DependencyProperty.Register(nameof(WindowStateEx), typeof(WindowStateEx), typeof(WindowBase), new FrameworkPropertyMetadata(WindowStateEx.Normal, OnWindowStateExChanged));

    /// <summary>
    /// The WindowStyle to go back to when FullScreen is left.
    /// </summary>
    private WindowStyle _windowStyleBeforeFullScreen = WindowStyle.SingleBorderWindow;

    public WindowBase()
    {
        // A state changed by the user (caption buttons, Win+arrow) is carried over to WindowStateEx;
        // a maximized window stays FullScreen while it is in full screen mode.
        this.StateChanged += (_, __) => WindowStateEx = WindowState.ToWindowStateEx(WindowStateEx == WindowStateEx.FullScreen);
    }

    public WindowStateEx WindowStateEx
    {
        get => (WindowStateEx)GetValue(WindowStateExProperty);
        set => SetValue(WindowStateExProperty, value);
    }

    private static void OnWindowStateExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var window = (WindowBase)d;
        var oldValue = (WindowStateEx)e.OldValue;
        var newValue = (WindowStateEx)e.NewValue;

        if (newValue == WindowStateEx.FullScreen)
        {
            // Full screen is a maximized window without border and caption; the window is made
            // normal first so that the maximize covers the whole screen without the border.
            window._windowStyleBeforeFullScreen = window.WindowStyle;
            window.WindowState = WindowState.Normal;
            window.WindowStyle = WindowStyle.None;
        }
        else if (oldValue == WindowStateEx.FullScreen)
        {
            window.WindowStyle = window._windowStyleBeforeFullScreen;
        }
        window.WindowState = newValue.ToWindowState();
    }

    public void ShowWindow() => Show();

    public void HideWindow() => Hide();

    public void ActivateWindow() => Activate();

    /// <summary>
    /// Moves the window to the screen after the one it is on (the first one after the last).
    /// </summary>
    public void MoveToNextScreen() => MoveToScreen(1);

    /// <summary>
    /// Moves the window to the screen before the one it is on (the last one before the first).
    /// </summary>
    public void MoveToPreviousScreen() => MoveToScreen(-1);

    /// <summary>
    /// Keeps the window's offset from the work area's top left corner; with one screen nothing moves.
    /// </summary>
    private void MoveToScreen(int step)
    {
        var hwnd = new WindowInteropHelper(this).Handle;
        if (hwnd == IntPtr.Zero)
            return;

        var monitors = new List<(IntPtr Handle, RECT WorkArea)>();
        EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, (hMonitor, _, _, _) =>
        {
            var info = new MONITORINFO { cbSize = Marshal.SizeOf<MONITORINFO>() };
            if (GetMonitorInfo(hMonitor, ref info))
                monitors.Add((hMonitor, info.rcWork));
            return true;
        }, IntPtr.Zero);
        if (monitors.Count < 2)
            return;

        var current = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
        int index = monitors.FindIndex(m => m.Handle == current);
        if (index < 0)
            index = 0;
        var from = monitors[index].WorkArea;
        var to = monitors[(index + step + monitors.Count) % monitors.Count].WorkArea;

        // Monitor rectangles are in device pixels; Left/Top are in device-independent units.
        var toDevice = PresentationSource.FromVisual(this)?.CompositionTarget?.TransformToDevice ?? System.Windows.Media.Matrix.Identity;
        var fromDevice = PresentationSource.FromVisual(this)?.CompositionTarget?.TransformFromDevice ?? System.Windows.Media.Matrix.Identity;
        var pos = toDevice.Transform(new Point(Left, Top));
        var moved = fromDevice.Transform(new Point(to.Left + (pos.X - from.Left), to.Top + (pos.Y - from.Top)));
        Left = moved.X;
        Top = moved.Y;
    }

    private const uint MONITOR_DEFAULTTONEAREST = 2;

    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct MONITORINFO
    {
        public int cbSize;
        public RECT rcMonitor;
        public RECT rcWork;
        public uint dwFlags;
    }

    private delegate bool MonitorEnumProc(IntPtr hMonitor, IntPtr hdcMonitor, IntPtr lprcMonitor, IntPtr dwData);

    [DllImport("user32.dll")]
    private static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumProc lpfnEnum, IntPtr dwData);

    [DllImport("user32.dll")]
    private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);

    [DllImport("user32.dll")]
    private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);
}
