using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// Members of UtilUI that NorveVio calls and no file declared, written from those callers.
    /// </summary>
    public static partial class UtilUI
    {
        /// <summary>
        /// Puts text on the clipboard; false (logged) when there is none or the clipboard refuses it.
        /// </summary>
        public static bool SetClipboardText(string text)
        {
            try
            {
                System.Windows.Clipboard.SetText(text);
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"SetClipboardText failed: {ex.GetType()} {ex.Message}", LogType.ERROR);
                return false;
            }
        }
    }
}
