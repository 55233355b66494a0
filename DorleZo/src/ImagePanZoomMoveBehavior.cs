/*
 * Adds mouse zoom, pan and 90-degree rotation to an element. It works through a RenderTransform
 * group of scale, rotate and translate transforms, created on first use. The wheel scales around
 * the cursor and never below 1. The left button drags only while zoomed in. The right button steps
 * RotateAngle, whose callback writes the rotate transform's angle. Drag state lives in two fields
 * shared by the button and move handlers. Mouse capture is held between press and release, so
 * moves outside the element still arrive.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class ImagePanZoomMoveBehavior : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty RotateAngleProperty =
        DependencyProperty.Register(
            "RotateAngle", typeof(double),
            typeof(ImagePanZoomMoveBehavior),
            new FrameworkPropertyMetadata(0.0, OnRotateAngleChange));

    /// <summary>
    /// Position of the press or of the last MouseMove, in the element's own coordinates. Each move
    /// measures its delta from here.
    /// </summary>
    private Point _initialMousePosition;
    private bool _isDragging;

    public double RotateAngle
    {
        get => (double)GetValue(RotateAngleProperty);
        set => SetValue(RotateAngleProperty, value);
    }

    private static void OnRotateAngleChange(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is ImagePanZoomMoveBehavior behavior && behavior.AssociatedObject != null)
        {
            var rotateTransform = behavior.GetOrCreateTransformGroup()
                .Children.OfType<RotateTransform>().FirstOrDefault();
            if (rotateTransform != null)
            {
                rotateTransform.Angle = (double)e.NewValue;
            }
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.MouseWheel += OnMouseWheel;
        AssociatedObject.MouseLeftButtonDown += OnMouseLeftButtonDown;
        AssociatedObject.MouseLeftButtonUp += OnMouseLeftButtonUp;
        AssociatedObject.MouseMove += OnMouseMove;
        AssociatedObject.MouseRightButtonDown += OnMouseRightButtonDown;
        // A RotateAngle set before attachment was ignored by the callback, so a non-zero value is
        // applied now. Zero needs no transform yet.
        if (RotateAngle != 0.0)
        {
            var rotateTransform = GetOrCreateTransformGroup()
                .Children.OfType<RotateTransform>().FirstOrDefault();
            if (rotateTransform != null)
            {
                rotateTransform.Angle = RotateAngle;
            }
        }
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.MouseWheel -= OnMouseWheel;
        AssociatedObject.MouseLeftButtonDown -= OnMouseLeftButtonDown;
        AssociatedObject.MouseLeftButtonUp -= OnMouseLeftButtonUp;
        AssociatedObject.MouseMove -= OnMouseMove;
        AssociatedObject.MouseRightButtonDown -= OnMouseRightButtonDown;
    }

    private void OnMouseWheel(object? sender, MouseWheelEventArgs e)
    {
        var transformGroup = GetOrCreateTransformGroup();
        var scaleTransform = transformGroup.Children.OfType<ScaleTransform>()
            .FirstOrDefault();
        var translateTransform = transformGroup.Children
            .OfType<TranslateTransform>().FirstOrDefault();

        // A TransformGroup assigned elsewhere may lack these transforms. In that case the wheel
        // does nothing.
        if (scaleTransform == null || translateTransform == null)
            return;

        // 缩放逻辑
        var zoomFactor = e.Delta > 0 ? 1.1 : 1 / 1.1;
        // One notch up from scale 1 gives 1.1. One notch down gives about 0.909, which is under 1
        // and triggers the reset.
        var newScaleX = scaleTransform.ScaleX * zoomFactor;
        var newScaleY = scaleTransform.ScaleY * zoomFactor;

        // 限制最小缩放为1
        if (newScaleX < 1)
        {
            // 强制重置到1
            scaleTransform.ScaleX = 1;
            scaleTransform.ScaleY = 1;
            // 同时重置平移
            translateTransform.X = 0;
            translateTransform.Y = 0;
            // Returning here leaves the event unhandled, so it can still bubble to an enclosing
            // element.
            return;
        }
        else
        {
            // 正常缩放逻辑
            var position = transformGroup.Transform(e.GetPosition(AssociatedObject));
            // p is the cursor mapped through the whole group. T' = p - (p - T) * f keeps the
            // content under the cursor at p, because scale and rotate act around the origin. For
            // example, p.X = 100, T.X = 0 and f = 1.1 give T.X = -10, so the point drawn at 110
            // lands back at 100.
            translateTransform.X = position.X -
                                   (position.X - translateTransform.X) *
                                   zoomFactor;
            translateTransform.Y = position.Y -
                                   (position.Y - translateTransform.Y) *
                                   zoomFactor;

            scaleTransform.ScaleX = newScaleX;
            scaleTransform.ScaleY = newScaleY;
        }

        e.Handled = true;
    }

    private void OnMouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
    {
        //判断倍率是否为1，倍率为1时无法平移
        var scaleTransform = GetOrCreateTransformGroup().Children
            .OfType<ScaleTransform>().FirstOrDefault();
        // A tolerance is used because multiplying by 1.1 and then 1/1.1 may not land exactly on 1.
        if (Math.Abs(scaleTransform.ScaleX - 1d) < 0.001)
        {
            _isDragging = false;
            return;
        }

        _isDragging = true;
        _initialMousePosition = e.GetPosition(AssociatedObject);
        // Capture keeps MouseMove and MouseLeftButtonUp arriving while the pointer is outside the
        // element.
        AssociatedObject.CaptureMouse();
        e.Handled = true;
    }

    private void OnMouseLeftButtonUp(object? sender, MouseButtonEventArgs e)
    {
        _isDragging = false;
        AssociatedObject.ReleaseMouseCapture();
        e.Handled = true;
    }

    private void OnMouseMove(object? sender, MouseEventArgs e)
    {
        if (!_isDragging)
            return;

        var currentMousePosition = e.GetPosition(AssociatedObject);

        // 滑动按 正确偏移量
        var deltaX = currentMousePosition.X - _initialMousePosition.X;
        var deltaY = currentMousePosition.Y - _initialMousePosition.Y;

        // Moving the reference point makes each delta incremental, so the deltas sum to the total
        // drag.
        _initialMousePosition = currentMousePosition;

        var translateTransform = GetOrCreateTransformGroup().Children
            .OfType<TranslateTransform>().FirstOrDefault();
        var rotateTransform = GetOrCreateTransformGroup().Children
            .OfType<RotateTransform>().FirstOrDefault();

        if (translateTransform != null && rotateTransform != null)
        {
            // The delta is rotated by the current angle before it is added to the translation. For
            // example, at 90 degrees a delta of (10, 0) becomes (0, 10).
            var angleRad =
                rotateTransform.Angle * Math.PI / 180; // 转换为弧度
            var rotatedDeltaX = deltaX * Math.Cos(angleRad) -
                                deltaY * Math.Sin(angleRad);
            var rotatedDeltaY = deltaX * Math.Sin(angleRad) +
                                deltaY * Math.Cos(angleRad);

            translateTransform.X += rotatedDeltaX;
            translateTransform.Y += rotatedDeltaY;
        }
    }

    private void OnMouseRightButtonDown(object? sender, MouseButtonEventArgs e)
    {
        var rotateTransform = GetOrCreateTransformGroup().Children
            .OfType<RotateTransform>().FirstOrDefault();
        if (rotateTransform != null)
        {
            // 当角度超过360度时回归0度
            RotateAngle = (rotateTransform.Angle + 90) % 360;
        }

        e.Handled = true;
    }

    private TransformGroup GetOrCreateTransformGroup()
    {
        // 使用RenderTransform，不要使用LayoutTransform
        if (AssociatedObject.RenderTransform is TransformGroup transformGroup)
            return transformGroup;

        // The order matters: children apply in sequence, so content is scaled, then rotated, then
        // translated in the parent's space. The zoom and drag math above relies on that order.
        var group = new TransformGroup();
        group.Children.Add(new ScaleTransform());
        group.Children.Add(new RotateTransform());
        group.Children.Add(new TranslateTransform());
        AssociatedObject.RenderTransform = group;

        return group;
    }
}
