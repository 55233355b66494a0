/*
 * Pushes offsets from bindings into the attached ScrollViewer. The change callbacks of
 * VerticalOffset and HorizontalOffset scroll the associated viewer, but only on the axes whose
 * flag is set in ScrollType, which defaults to VERTICAL. Data flows one way, from the properties
 * to the viewer; the ScrollChanged subscription made on attach is removed on detach.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;
public class ScrollViewerOffsetSyncBehavior : Behavior<ScrollViewer>
{
    /// <summary>
    /// Tested with HasFlag, so a value carrying several flags enables each of those axes.
    /// </summary>
    public ScrollType ScrollType
    {
        get => (ScrollType)GetValue(ScrollTypeProperty);
        set => SetValue(ScrollTypeProperty, value);
    }

    public static readonly DependencyProperty ScrollTypeProperty =
        DependencyProperty.Register(
            "ScrollType",
            typeof(ScrollType),
            typeof(ScrollViewerOffsetSyncBehavior),
            new FrameworkPropertyMetadata(ScrollType.VERTICAL));

    public double VerticalOffset
    {
        get => (double)GetValue(VerticalOffsetProperty);
        set => SetValue(VerticalOffsetProperty, value);
    }

    public static readonly DependencyProperty VerticalOffsetProperty =
        DependencyProperty.Register(
            "VerticalOffset",
            typeof(double),
            typeof(ScrollViewerOffsetSyncBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnVerticalOffsetChanged)));

    /// <summary>
    /// WPF calls this only when the stored value actually changes, so setting the same offset twice
    /// scrolls once, even if the user has scrolled away in between.
    /// </summary>
    private static void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncBehavior;
        if (behavior is not null)
        {
            if (behavior.ScrollType.HasFlag(ScrollType.VERTICAL))
            {
                // A null AssociatedObject makes this a no-op.
                behavior.AssociatedObject?.ScrollToVerticalOffset(behavior.VerticalOffset);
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
            typeof(ScrollViewerOffsetSyncBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnHorizontalOffsetChanged)));

    private static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncBehavior;
        if (behavior is not null)
        {
            // Horizontal forwarding is off by default because ScrollType starts as VERTICAL, which
            // lacks this flag.
            if (behavior.ScrollType.HasFlag(ScrollType.HORIZONTAL))
            {
                // The callback reads AssociatedObject, so a value arriving before attach or after
                // detach is not applied to any viewer.
                behavior.AssociatedObject?.ScrollToHorizontalOffset(behavior.HorizontalOffset);
            }
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.ScrollChanged += AssociatedObject_ScrollChanged;
    }

    protected override void OnDetaching()
    {
        // Unsubscribing before the base call uses AssociatedObject while it is still set.
        this.AssociatedObject.ScrollChanged -= AssociatedObject_ScrollChanged;
        base.OnDetaching();
    }

    private void AssociatedObject_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        var scrollViewer = (ScrollViewer)sender;
    }
}
