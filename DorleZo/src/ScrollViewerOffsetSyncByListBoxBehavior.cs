/*
 * Scrolls a ListBox's own ScrollViewer to offsets supplied through bindings. On attach the
 * behavior searches the ListBox's visual tree for a ScrollViewer, retrying once on Loaded if the
 * template has not produced one yet. The VerticalOffset and HorizontalOffset change callbacks then
 * forward their values to that viewer for the axes flagged in ScrollType. Offsets flow one way,
 * into the viewer.
 */
using System.Windows;
using System.Windows.Controls;

using FensaTia;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;
public class ScrollViewerOffsetSyncByListBoxBehavior : Behavior<ListBox>
{
    /// <summary>
    /// Defaults to VERTICAL; because of the HasFlag tests, horizontal offsets apply only when the
    /// HORIZONTAL flag is present.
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
            typeof(ScrollViewerOffsetSyncByListBoxBehavior),
            new FrameworkPropertyMetadata(ScrollType.VERTICAL));

    /// <summary>
    /// Although public and bindable, this is overwritten by the lookup in OnAttached and, when that
    /// finds nothing, again by the Loaded handler.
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
            typeof(ScrollViewerOffsetSyncByListBoxBehavior),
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
            typeof(ScrollViewerOffsetSyncByListBoxBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnVerticalOffsetChanged)));

    /// <summary>
    /// Fires only on a real change of value, so an unchanged offset does not re-scroll the viewer.
    /// </summary>
    private static void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncByListBoxBehavior;
        if (behavior is not null)
        {
            if (behavior.ScrollType.HasFlag(ScrollType.VERTICAL))
            {
                // This relies on OnAttached having set ScrollViewer. An offset value set before
                // the viewer is found is skipped.
                behavior.ScrollViewer?.ScrollToVerticalOffset(behavior.VerticalOffset);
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
            typeof(ScrollViewerOffsetSyncByListBoxBehavior),
            new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnHorizontalOffsetChanged)));

    private static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var behavior = d as ScrollViewerOffsetSyncByListBoxBehavior;
        if (behavior is not null)
        {
            // Same null-tolerant forwarding as the vertical callback, gated by the HORIZONTAL
            // flag.
            if (behavior.ScrollType.HasFlag(ScrollType.HORIZONTAL))
            {
                behavior.ScrollViewer?.ScrollToHorizontalOffset(behavior.HorizontalOffset);
            }
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        // FindVisualChild from DataGridScrollIntoViewBehavior is used here to look for a
        // ScrollViewer under the ListBox.
        ScrollViewer = DataGridScrollIntoViewBehavior.FindVisualChild<ScrollViewer>(AssociatedObject);
        // If the ListBox has no template-generated ScrollViewer yet, the lookup is repeated once
        // the ListBox has loaded.
        if (ScrollViewer is null) AssociatedObject.Loaded += OnAssociatedObjectLoaded;
    }

    private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
    {
        // Removing the handler first keeps this a one-time retry; if the lookup still finds
        // nothing, ScrollViewer stays null and offset changes are ignored.
        AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
        ScrollViewer = DataGridScrollIntoViewBehavior.FindVisualChild<ScrollViewer>(AssociatedObject);
    }

    protected override void OnDetaching()
    {
        // Removal is unconditional because the handler is only added when the viewer was missing
        // at attach; removing a handler that was never added does nothing.
        AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
        base.OnDetaching();
    }
}
