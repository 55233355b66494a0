/*
 * Drives a separately supplied ScrollViewer from bindable offsets while attached to a DataGrid.
 * The DataGrid itself is not touched and no events are hooked, so all work happens in the change
 * callbacks of VerticalOffset and HorizontalOffset. They forward each new value to the
 * ScrollViewer property, for the axes enabled in ScrollType.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;
public class ScrollViewerOffsetSyncByDataGridBehavior : Behavior<DataGrid>
{
    public ScrollType ScrollType
    {
        get => (ScrollType)GetValue(ScrollTypeProperty);
        set => SetValue(ScrollTypeProperty, value);
    }

    public static readonly DependencyProperty ScrollTypeProperty =
        DependencyProperty.Register(
            "ScrollType",
            typeof(ScrollType),
            typeof(ScrollViewerOffsetSyncByDataGridBehavior),
            new FrameworkPropertyMetadata(ScrollType.VERTICAL));

    /// <summary>
    /// The target viewer is not looked up from the DataGrid, so it has to be set, typically by
    /// binding, before any offset changes on an enabled axis.
    /// </summary>
    public ScrollViewer ScrollViewer
    {
        get => (ScrollViewer)GetValue(ScrollViewerProperty);
        set => SetValue(ScrollViewerProperty, value);
    }

    public static readonly DependencyProperty ScrollViewerProperty =
        DependencyProperty.Register(
            "ScrollViewer",
            typeof(ScrollViewer),
            typeof(ScrollViewerOffsetSyncByDataGridBehavior),
            new FrameworkPropertyMetadata(default(ScrollViewer)));

    public double VerticalOffset
    {
        get => (double)GetValue(VerticalOffsetProperty);
        set => SetValue(VerticalOffsetProperty, value);
    }

    public static readonly DependencyProperty VerticalOffsetProperty =
        DependencyProperty.Register(
            "VerticalOffset",
            typeof(double),
            typeof(ScrollViewerOffsetSyncByDataGridBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnVerticalOffsetChanged)));

    /// <summary>
    /// Runs only when VerticalOffset actually changes; with the default ScrollType of VERTICAL it
    /// scrolls the target, otherwise the new value is stored but not applied.
    /// </summary>
    private static void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncByDataGridBehavior;
        if (behavior is not null)
        {
            if (behavior.ScrollType.HasFlag(ScrollType.VERTICAL))
            {
                behavior.ScrollViewer.ScrollToVerticalOffset(behavior.VerticalOffset);
            }
        }
    }

    public double HorizontalOffset
    {
        get => (double)GetValue(HorizontalOffsetProperty);
        set => SetValue(HorizontalOffsetProperty, value);
    }

    public static readonly DependencyProperty HorizontalOffsetProperty =
        DependencyProperty.Register(
            "HorizontalOffset",
            typeof(double),
            typeof(ScrollViewerOffsetSyncByDataGridBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnHorizontalOffsetChanged)));

    /// <summary>
    /// Horizontal forwarding needs the HORIZONTAL flag in ScrollType, which the default VERTICAL
    /// lacks.
    /// </summary>
    private static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncByDataGridBehavior;
        if (behavior is not null)
        {
            if (behavior.ScrollType.HasFlag(ScrollType.HORIZONTAL))
            {
                behavior.ScrollViewer.ScrollToHorizontalOffset(behavior.HorizontalOffset);
            }
        }
    }

    /// <summary>
    /// No subscriptions are made here, so OnDetaching has nothing to undo.
    /// </summary>
    protected override void OnAttached()
    {
        base.OnAttached();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
    }
}
