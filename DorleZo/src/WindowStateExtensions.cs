/*
 * Converts between WPF's WindowState and WindowStateEx, which splits Maximized into plain
 * maximized and full screen. Going to WPF, the two collapse into Maximized; coming back, the
 * caller's isFullScreenMode flag decides which one is meant.
 */
using System;
using System.Windows;

namespace DorleZo
{
    public static class WindowStateExtensions
    {
        /// <summary>
        /// Values outside the three named states, such as a cast (WindowState)7, throw instead of
        /// mapping.
        /// </summary>
        public static WindowStateEx ToWindowStateEx(this WindowState windowState, bool isFullScreenMode)
        {
            switch (windowState)
            {
                case WindowState.Normal: return WindowStateEx.Normal;
                case WindowState.Minimized: return WindowStateEx.Minimized;
                case WindowState.Maximized: if (!isFullScreenMode) { return WindowStateEx.Maximized; } else { return WindowStateEx.FullScreen; }
                default: throw new InvalidOperationException($"Invalid WindowState: {windowState}");
            }
        }

        /// <summary>
        /// Lossy: FullScreen and Maximized both give Maximized, so a round trip recovers FullScreen
        /// only when ToWindowStateEx is called with isFullScreenMode true.
        /// </summary>
        public static WindowState ToWindowState(this WindowStateEx windowStateEx)
        {
            switch (windowStateEx)
            {
                case WindowStateEx.Normal: return WindowState.Normal;
                case WindowStateEx.Minimized: return WindowState.Minimized;
                case WindowStateEx.Maximized:
                case WindowStateEx.FullScreen:
                    return WindowState.Maximized;
                default: throw new InvalidOperationException($"Invalid windowStateEx: {windowStateEx}");
            }
        }
    }
}
