/*
 * Turns wheel and mouse input on the attached element into bindable values. The wheel handler
 * steps a private running zoom by ZoomMin in the wheel's direction, clamps it at ZoomMin and
 * publishes it to Zoom when ZoomEnabled is set. Mouse moves publish the pointer position as
 * fractions of the element's size through RenderOriginX, RenderOriginY and RenderOrigin. A
 * left-button press records the press point and captures the mouse, and the release frees the
 * capture. While MoveByMouseDrag is on, X, Y and RenderOrigin follow a left-button drag only when
 * Zoom is at least 1.
 */
using System.Windows;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class MouseMoveWheelBehavior : Behavior<UIElement>
{
    private bool _isMouseLeftButtonDown = false;
    private double _preX = 0.0;
    private double _preY = 0.0;
    private double _originX = 0.0;
    private double _originY = 0.0;
    /// <summary>
    /// Last left-button press point in element coordinates. A move reporting exactly this point is
    /// ignored. Before any press it is (0,0), so a move at exactly the top-left corner is also
    /// skipped.
    /// </summary>
    private Point _mouseClickPosition = default;

    /// <summary>
    /// Running zoom, starting at 1.0 and changed only by the wheel handler. It is never read back
    /// from Zoom, so a value written to Zoom from outside is replaced at the next wheel step.
    /// </summary>
    private double _zoom = 1.0;

    public static readonly DependencyProperty ZoomEnabledProperty
        = DependencyProperty.Register(
            nameof(ZoomEnabled),
            typeof(bool),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(true));
    public bool ZoomEnabled
    {
        get => (bool)GetValue(ZoomEnabledProperty);
        set => SetValue(ZoomEnabledProperty, value);
    }

    public static readonly DependencyProperty WheelDeltaProperty
        = DependencyProperty.Register(
            nameof(WheelDelta),
            typeof(int),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0));
    public int WheelDelta
    {
        get => (int)GetValue(WheelDeltaProperty);
        set => SetValue(WheelDeltaProperty, value);
    }

    /// <summary>
    /// Serves as both the step per wheel event and the floor. With the default 1.0 the zoom moves
    /// in whole steps and never goes below 1.
    /// </summary>
    public static readonly DependencyProperty ZoomMinProperty
        = DependencyProperty.Register(
            nameof(ZoomMin),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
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
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(1.0));
    public double Zoom
    {
        get => (double)GetValue(ZoomProperty);
        set => SetValue(ZoomProperty, value);
    }

    /// <summary>
    /// The wheel handler resets DeltaX and DeltaY to 0 whenever ZoomEnabled and MoveByMouseDrag are
    /// both on. The press handler subtracts them from the press position.
    /// </summary>
    public static readonly DependencyProperty DeltaXProperty
        = DependencyProperty.Register(
            nameof(DeltaX),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.0));
    public double DeltaX
    {
        get => (double)GetValue(DeltaXProperty);
        set => SetValue(DeltaXProperty, value);
    }
    public static readonly DependencyProperty DeltaYProperty
        = DependencyProperty.Register(
            nameof(DeltaY),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.0));
    public double DeltaY
    {
        get => (double)GetValue(DeltaYProperty);
        set => SetValue(DeltaYProperty, value);
    }

    /// <summary>
    /// Written only during a left-button drag. X and Y hold the pointer position in the element's
    /// own coordinates.
    /// </summary>
    public static readonly DependencyProperty XProperty
        = DependencyProperty.Register(
            nameof(X),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.0));
    public double X
    {
        get => (double)GetValue(XProperty);
        set => SetValue(XProperty, value);
    }
    public static readonly DependencyProperty YProperty
        = DependencyProperty.Register(
            nameof(Y),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.0));
    public double Y
    {
        get => (double)GetValue(YProperty);
        set => SetValue(YProperty, value);
    }

    public static readonly DependencyProperty RenderOriginXProperty
        = DependencyProperty.Register(
            nameof(RenderOriginX),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.5));
    public double RenderOriginX
    {
        get => (double)GetValue(RenderOriginXProperty);
        set => SetValue(RenderOriginXProperty, value);
    }
    public static readonly DependencyProperty RenderOriginYProperty
        = DependencyProperty.Register(
            nameof(RenderOriginY),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.5));
    /// <summary>
    /// Unlike the separate fractions, this point is refreshed only when MoveByMouseDrag is off, or
    /// when a left-button drag is in progress with Zoom at least 1.
    /// </summary>
    public static readonly DependencyProperty RenderOriginProperty
        = DependencyProperty.Register(
            nameof(RenderOrigin),
            typeof(Point),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(new Point(0.5,0.5)));
    public double RenderOriginY
    {
        get => (double)GetValue(RenderOriginYProperty);
        set => SetValue(RenderOriginYProperty, value);
    }
    public Point RenderOrigin
    {
        get => (Point)GetValue(RenderOriginProperty);
        set => SetValue(RenderOriginProperty, value);
    }

    public static readonly DependencyProperty MoveByMouseDragProperty
        = DependencyProperty.Register(
            nameof(MoveByMouseDrag),
            typeof(bool),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(true));
    public bool MoveByMouseDrag
    {
        get => (bool)GetValue(MoveByMouseDragProperty);
        set => SetValue(MoveByMouseDragProperty, value);
    }

    public static readonly DependencyProperty RotateAngleProperty
        = DependencyProperty.Register(
            nameof(RotateAngle),
            typeof(double),
            typeof(MouseMoveWheelBehavior),
            new FrameworkPropertyMetadata(0.0, OnRotateAngleChange));
    private static void OnRotateAngleChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }
    public double RotateAngle
    {
        get => (double)GetValue(RotateAngleProperty);
        set => SetValue(RotateAngleProperty, value);
    }


    /// <summary>
    /// Subscribes the wheel, move and both left-button events. OnDetaching removes the same four.
    /// </summary>
    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.MouseWheel += AssociatedObject_MouseWheel;
        AssociatedObject.MouseMove += AssociatedObject_MouseMove;
        AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
        AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
    }
    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.MouseWheel -= AssociatedObject_MouseWheel;
        AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
        AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
        AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;
    }

    private void AssociatedObject_MouseWheel(object sender, MouseWheelEventArgs e)
    {
        // The raw delta is published before any zoom logic, so WheelDelta updates even while
        // ZoomEnabled is false.
        WheelDelta = e.Delta;

        var zoomMin = ZoomMin;
        // Each event moves one ZoomMin step whatever the size of Delta, and a zero Delta counts as
        // a step down. With ZoomMin 0.5 and _zoom 1.0, a down notch gives 0.5 and the clamp holds
        // it there. An up notch from there gives 1.0.
        _zoom += (e.Delta > 0) ? zoomMin : -zoomMin;
        _zoom = Math.Max(_zoom, zoomMin);

        // _zoom has already changed even when zoom is disabled. Turning ZoomEnabled back on
        // publishes the accumulated value at the next wheel event.
        if (ZoomEnabled)
        {
            var pos = e.GetPosition(AssociatedObject);
            var diffX = pos.X - X;
            var diffY = pos.Y - Y;
            var diffZoom = (_zoom - Zoom);
            var width = diffX * diffZoom;
            var height = diffY * diffZoom;

            if (MoveByMouseDrag)
            {
                DeltaX = 0.0;
                DeltaY = 0.0;
            }

            Zoom = _zoom;
        }
    }
    /// <summary>
    /// Releasing capture pairs with CaptureMouse in the press handler. Without it the element would
    /// keep receiving all mouse input after the drag.
    /// </summary>
    private void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        _isMouseLeftButtonDown = false;

        AssociatedObject.ReleaseMouseCapture();

        var pos = e.GetPosition(AssociatedObject);
    }
    private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // A press while the mouse is already captured is ignored, so the existing capture and its
        // recorded press point are kept.
        if(AssociatedObject.IsMouseCaptured)
        {
            return;
        }

        _isMouseLeftButtonDown = true;

        var pos = e.GetPosition(AssociatedObject);

        _preX = pos.X - DeltaX;
        _preY = pos.Y - DeltaY;
        _mouseClickPosition = pos;

        // Capture keeps MouseMove and MouseLeftButtonUp arriving while the pointer is outside the
        // element, so the release handler can end the drag. The discard drops CaptureMouse's
        // success flag.
        _ = AssociatedObject.CaptureMouse();
    }
    private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
    {
        var pos = e.GetPosition(AssociatedObject);

        if (_mouseClickPosition == pos)
        {
            return;
        }

        // Only a FrameworkElement exposes ActualWidth and ActualHeight. For any other UIElement
        // the move handler does nothing further.
        if (AssociatedObject is FrameworkElement frameworkElement)
        {
            var width = frameworkElement.ActualWidth;
            var height = frameworkElement.ActualHeight;

            // Guards the divisions below. A zero, negative or NaN size, or a pointer left of or
            // above the element (possible while captured), skips the update. A pointer right of or
            // below the element is not rejected, so during capture the fractions can exceed 1.
            if (Double.IsNaN(width) || Double.IsNaN(height) ||
                width <= 0.0 || height <= 0.0 ||
                (pos.X < 0.0) || (pos.Y < 0.0))
            {
                return;
            }


            // Example: a pointer at (50, 30) on a 200 by 120 element gives 0.25 and 0.25.
            RenderOriginX = pos.X / width;
            RenderOriginY = pos.Y / height;

            if (MoveByMouseDrag)
            {
                // Outside these conditions the fractions still change, but RenderOrigin, X and Y
                // keep their earlier values.
                if ((e.LeftButton == MouseButtonState.Pressed) && (Zoom >= 1.0))
                {
                    var x = pos.X;
                    var y = pos.Y;

                    X = pos.X;
                    Y = pos.Y;

                    var diffX = Y - _preY;
                    var diffY = X - _preX;

                    RenderOrigin = new Point(RenderOriginX, RenderOriginY);
                    return;
                }
            }
            else
            {
                // Without drag mode, every accepted move refreshes RenderOrigin regardless of the
                // button state.
                RenderOrigin = new Point(RenderOriginX, RenderOriginY);
            }
        }
    }
}
