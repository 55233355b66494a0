/*
 * Lets the mouse wheel scroll a ToolTip whose template contains a ScrollViewer named
 * PART_ScrollViewer, by handling PreviewMouseWheel on the ToolTip itself. The handler is hooked in
 * OnAttached and removed in OnDetaching, so scrolling works only while the behavior is attached.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// ToolTip 可滚动行为
    /// </summary>
    public class ToolTipScrollBehavior : Behavior<ToolTip>
    {
        /// <summary>
        /// 标识工具提示是否可见
        /// </summary>
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible",
                                                                                                 typeof(bool),
                                                                                                 typeof(ToolTipScrollBehavior),
                                                                                                 new FrameworkPropertyMetadata(default(bool), OnisVisiblePropertyChanged));

        private static void OnisVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
        }

        private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (sender is ToolTip tooltip)
            {
                // FindName looks the part up in the ToolTip's applied template; a null template or
                // a missing part leaves the event unhandled, so the wheel behaves as usual.
                ScrollViewer? scrollviewer = tooltip.Template?.FindName("PART_ScrollViewer", tooltip) as ScrollViewer;
                if (scrollviewer != null)
                {
                    // Delta is positive when the wheel turns away from the user, so subtracting it
                    // scrolls up: an offset of 300 with a Delta of 120 becomes 180.
                    double newOffset = scrollviewer.VerticalOffset - e.Delta;
                    scrollviewer.ScrollToVerticalOffset(newOffset);
                    e.Handled = true;
                }
            }
        }
    }
}
