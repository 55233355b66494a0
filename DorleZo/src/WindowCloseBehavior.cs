/*
 * Closes the associated Window as soon as the mouse pointer leaves it, using a MouseLeave handler
 * hooked in OnAttached and unhooked in OnDetaching.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// 窗体鼠标离开关闭
    /// </summary>
    public class WindowCloseBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.LostFocus += AssociatedObject_LostFocus;
            AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
            AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
        }

        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Close runs on every MouseLeave, so moving the pointer outside the window's bounds ends
        /// the window.
        /// </summary>
        private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
        {
            AssociatedObject.Close();
        }
    }
}
