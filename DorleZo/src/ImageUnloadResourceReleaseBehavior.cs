/*
 * Clears the Source of the attached Image when the Image raises Unloaded, then runs a layout pass
 * so the control drops its reference to the picture at once. The Unloaded handler is hooked in
 * OnAttached and removed in OnDetaching.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class ImageUnloadResourceReleaseBehavior : Behavior<Image>
{
    private double _zoom = 1.0;

    public static readonly DependencyProperty WheelDeltaProperty
        = DependencyProperty.Register(
            nameof(WheelDelta),
            typeof(int),
            typeof(ImageUnloadResourceReleaseBehavior),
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
            typeof(ImageUnloadResourceReleaseBehavior),
            new FrameworkPropertyMetadata(1.0));
    public double Zoom
    {
        get => (double)GetValue(ZoomProperty);
        set => SetValue(ZoomProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.Unloaded += AssociatedObject_Unloaded;
    }
    protected override void OnDetaching()
    {
        AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
    }

    private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
    {
        // Returns without doing anything when no Image is associated.
        var image = AssociatedObject;
        if (image is null)
        {
            return;
        }

        // Dropping the Source reference lets the image data be collected once nothing else holds
        // it.
        image.Source = null;

        // UpdateLayout applies the cleared Source now instead of waiting for the next layout pass.
        image.UpdateLayout();
    }
}
