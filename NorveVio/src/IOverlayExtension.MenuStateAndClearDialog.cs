using DorleZo;
using LanvoRix;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// Static and non-generic, as C# requires for holding extension methods.
    /// </summary>
    public static partial class IOverlayExtension
    {
        /// <summary>
        /// The main view model the requested windows share.
        /// </summary>
        public static ViewModelMain MenuViewModel { get; private set; }

        /// <summary>
        /// The menu of the most recent request.
        /// </summary>
        public static MenuType MenuViewTypeOfMainMenu { get; private set; }

        /// <summary>
        /// The menu the most recent request came from.
        /// </summary>
        public static MenuType FromMenuType { get; private set; }

        /// <summary>
        /// Closes the open windows of closeTargetWindowType; null closes none.
        /// </summary>
        public static Task ClearDialogView(this IOverlay overlay, Type closeTargetWindowType)
        {
            if (closeTargetWindowType != null)
            {
                foreach (var window in Application.Current.Windows.OfType<Window>().Where(w => closeTargetWindowType.IsInstanceOfType(w)).ToList())
                {
                    window.Close();
                }
            }

            return Task.CompletedTask;
        }
    }
}
