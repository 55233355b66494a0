/*
 * Turns Shift plus mouse wheel on a ScrollViewer into horizontal scrolling. On attach the behavior
 * subscribes to the viewer's tunnelling PreviewMouseWheel and unsubscribes on detach; the handler
 * moves HorizontalOffset by the wheel delta and marks the event handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;
public class ScrollViewerHorizontalScrollBehavior : Behavior<ScrollViewer>
{
    public ICommand EndScrollCommand
    {
        get => (ICommand)GetValue(EndScrollCommandProperty);
        set => SetValue(EndScrollCommandProperty, value);
    }

    public static readonly DependencyProperty EndScrollCommandProperty =
        DependencyProperty.Register(
            "EndScrollCommand",
            typeof(ICommand),
            typeof(ScrollViewerHorizontalScrollBehavior),
            new FrameworkPropertyMetadata(null));

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        this.AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
    }

    private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Equality means Shift must be the only modifier held; Ctrl+Shift with the wheel keeps the
        // normal vertical scroll.
        if (Keyboard.Modifiers == ModifierKeys.Shift)
        {
            // ShiftキーとMouseWheelが入力されている場合はスクロール方向を横方向にする。
            var scrollViewer = this.AssociatedObject;
            // Subtracting the delta makes forward rotation move left: offset 300 with delta 120
            // gives 180.
            double newOffset = scrollViewer.HorizontalOffset - e.Delta;
            scrollViewer.ScrollToHorizontalOffset(newOffset);
            // Marking the preview event handled keeps the viewer's own vertical wheel scroll from
            // also running.
            e.Handled = true;
        }
    }
}
