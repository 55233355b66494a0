/*
 * Steps a zoom value on each mouse-wheel event over the attached element and publishes it to Zoom,
 * along with the raw delta in WheelDelta. The running value lives in _zoom and is never read back
 * from Zoom, so the property acts as output only. A value set on Zoom elsewhere is overwritten by
 * the next wheel event.
 */
using System.Windows;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class MouseWheelBehavior : Behavior<UIElement>
{
    private double _zoom = 1.0;

    public static readonly DependencyProperty WheelDeltaProperty
        = DependencyProperty.Register(
            nameof(WheelDelta),
            typeof(int),
            typeof(MouseWheelBehavior),
            new FrameworkPropertyMetadata(0));
    public int WheelDelta
    {
        get => (int)GetValue(WheelDeltaProperty);
        set => SetValue(WheelDeltaProperty, value);
    }

    /// <summary>
    /// Used both as the step per event and as the lower bound.
    /// </summary>
    public static readonly DependencyProperty ZoomMinProperty
        = DependencyProperty.Register(
            nameof(ZoomMin),
            typeof(double),
            typeof(MouseWheelBehavior),
            new FrameworkPropertyMetadata(1.0));
    public double ZoomMin
    {
        get => (double)GetValue(ZoomMinProperty);
        set => SetValue(ZoomMinProperty, value);
    }

    public static readonly DependencyProperty ZoomProperty
        = DependencyProperty.Register(
            nameof(Zoom),
            typeof(double),
            typeof(MouseWheelBehavior),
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

        // The local copy shadows the property, so the three lines below read one snapshot. Example
        // with 1.0: from 1.0 an up notch gives 2.0. A down notch gives 0.0, which is clamped back
        // to 1.0. A zero Delta counts as down.
        var ZoomMin = this.ZoomMin;
        _zoom += (e.Delta > 0) ? ZoomMin : -ZoomMin;
        _zoom = Math.Max(_zoom, ZoomMin);

        // e.Handled stays false, so the wheel event keeps routing to parent elements.
        Zoom = _zoom;
    }
}
