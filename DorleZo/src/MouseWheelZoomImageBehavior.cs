/*
 * Scales the attached Image directly by replacing its RenderTransform with a uniform
 * ScaleTransform on each wheel event, stepping by 0.1 with a floor of 0.1, and mirrors the scale
 * into Zoom. Marking the event handled stops the wheel from also reaching enclosing elements such
 * as a scroll container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class MouseWheelZoomImageBehavior : Behavior<Image>
{
    /// <summary>
    /// Running scale. Zoom is written from it but never read back.
    /// </summary>
    private double _zoom = 1.0;

    public static readonly DependencyProperty WheelDeltaProperty
        = DependencyProperty.Register(
            nameof(WheelDelta),
            typeof(int),
            typeof(MouseWheelZoomImageBehavior),
            new FrameworkPropertyMetadata(0));
    public int WheelDelta
    {
        get => (int)GetValue(WheelDeltaProperty);
        set => SetValue(WheelDeltaProperty, value);
    }

    public static readonly DependencyProperty ZoomProperty
        = DependencyProperty.Register(
            nameof(Zoom),
            typeof(double),
            typeof(MouseWheelZoomImageBehavior),
            new FrameworkPropertyMetadata(1.0));
    public double Zoom
    {
        get => (double)GetValue(ZoomProperty);
        set => SetValue(ZoomProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.MouseWheel += AssociatedObject_MouseWheel;
    }
    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.MouseWheel -= AssociatedObject_MouseWheel;
    }

    private void AssociatedObject_MouseWheel(object sender, MouseWheelEventArgs e)
    {
        WheelDelta = e.Delta;

        var zoomMin = 0.1;
        // Sums are floating-point. Three notches up from 1.0 give about 1.3, not exactly 1.3. Any
        // non-positive Delta steps down.
        _zoom += (e.Delta > 0) ? zoomMin : -zoomMin;
        _zoom = Math.Max(_zoom, 0.1);

        // A new ScaleTransform replaces any RenderTransform set elsewhere on the Image. The scale
        // is about RenderTransformOrigin, which is the top-left corner unless set.
        AssociatedObject.RenderTransform = new ScaleTransform(_zoom, _zoom);
        Zoom = _zoom;

        e.Handled = true;
    }
}
