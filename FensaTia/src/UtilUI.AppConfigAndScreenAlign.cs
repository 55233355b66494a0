using System.Collections.Specialized;
using System.Configuration;
using System.Windows;
using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// The program's appSettings read and logged, and a window aligned to the screen's bottom-right
    /// corner (the main window and the mini view).
    /// </summary>
    public static partial class UtilUI
    {
        /// <summary>
        /// Reads every appSettings entry of the program's .config file and logs it; an empty
        /// collection when the file has none.
        /// </summary>
        public static NameValueCollection ReadAllAppConfig()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            foreach (string key in settings.AllKeys)
            {
                LogUtil.AddLog($"AppConfig: {key}={settings[key]}");
            }
            return settings;
        }

        /// <summary>
        /// Sizes the window and places it at the bottom-right corner of the primary screen's work
        /// area.
        /// </summary>
        public static void AlignToScreenRB(Window window, double width, double height)
        {
            Rect workArea = SystemParameters.WorkArea;
            window.Width = width;
            window.Height = height;
            window.Left = workArea.Right - width;
            window.Top = workArea.Bottom - height;
        }
    }
}
