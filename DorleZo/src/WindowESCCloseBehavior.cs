/*
 * Closes the associated Window when Escape is released. The PreviewKeyUp handler is hooked only
 * once the window raises Loaded, and OnDetaching removes both handlers.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// ESC窗体关闭行为
    /// </summary>
    public class WindowESCCloseBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.PreviewKeyUp -= AssociatedObject_PreviewKeyUp;
            base.OnDetaching();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            AssociatedObject.PreviewKeyUp += AssociatedObject_PreviewKeyUp;
        }

        /// <summary>
        /// Preview events tunnel from the window down, so Escape closes the window before any child
        /// control sees the key; the event is not marked handled.
        /// </summary>
        private void AssociatedObject_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                AssociatedObject.Close();
            }
        }
    }
}
