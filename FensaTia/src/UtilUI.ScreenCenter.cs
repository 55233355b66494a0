using System.Windows;

namespace FensaTia
{
    /// <summary>
    /// Window placement: the point that centres a window on the screen it stands on.
    /// </summary>
    public static partial class UtilUI
    {
        /// <summary>
        /// Top-left corner that centres a window of the given size on the screen holding (left, top);
        /// the window is kept inside that screen's working area.
        /// </summary>
        public static System.Windows.Point MoveToCurrentScreenCenter(double left, double top, double width, double height)
        {
            var screen = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)left, (int)top));
            var area = screen.WorkingArea;
            double x = area.Left + (area.Width - width) / 2;
            double y = area.Top + (area.Height - height) / 2;
            return new System.Windows.Point(Math.Max(area.Left, x), Math.Max(area.Top, y));
        }
    }
}
