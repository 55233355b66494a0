/*
 * Raises a command when a ScrollViewer is scrolled down close to its bottom, and returns the
 * viewer to its top-left corner when a key property changes. On attach it subscribes to Loaded and
 * ScrollChanged, and each downward scroll step consults CanExecuteEndScrollCommand. ResetScrollKey
 * and ScrollLeftKey act as triggers: any change of their value calls ResetScrollOffset.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using FensaTia;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class ScrollViewerScrollCommandBehavior : Behavior<ScrollViewer>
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
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));

    public object EndScrollCommandParameter
    {
        get => GetValue(EndScrollCommandParameterProperty);
        set => SetValue(EndScrollCommandParameterProperty, value);
    }

    public static readonly DependencyProperty EndScrollCommandParameterProperty =
        DependencyProperty.Register(
            "EndScrollCommandParameter",
            typeof(object),
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));

    /// <summary>
    /// The key's value is never read; only the fact that it changed matters.
    /// </summary>
    public object ResetScrollKey
    {
        get => GetValue(ResetScrollKeyProperty);
        set => SetValue(ResetScrollKeyProperty, value);
    }

    public static readonly DependencyProperty ResetScrollKeyProperty =
        DependencyProperty.Register(
            "ResetScrollKey",
            typeof(object),
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnResetScrollKeyChanged)));

    /// <summary>
    /// WPF invokes this only when the new value differs from the old, so assigning the same key
    /// again does not reset the scroll.
    /// </summary>
    private static void OnResetScrollKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if ((d as ScrollViewerScrollCommandBehavior) is ScrollViewerScrollCommandBehavior instance)
        {
            instance.ResetScrollOffset();
        }
    }

    public ICommand ResetScrollCommand
    {
        get => (ICommand)GetValue(ResetScrollCommandProperty);
        set => SetValue(ResetScrollCommandProperty, value);
    }

    public static readonly DependencyProperty ResetScrollCommandProperty =
        DependencyProperty.Register(
            "ResetScrollCommand",
            typeof(ICommand),
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));

    public object ResetScrollCommandParameter
    {
        get => GetValue(ResetScrollCommandParameterProperty);
        set => SetValue(ResetScrollCommandParameterProperty, value);
    }

    public static readonly DependencyProperty ResetScrollCommandParameterProperty =
        DependencyProperty.Register(
            "ResetScrollCommandParameter",
            typeof(object),
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));

    public object ScrollLeftKey
    {
        get => GetValue(ScrollLeftKeyProperty);
        set => SetValue(ScrollLeftKeyProperty, value);
    }

    public static readonly DependencyProperty ScrollLeftKeyProperty =
        DependencyProperty.Register(
            "ScrollLeftKey",
            typeof(object),
            typeof(ScrollViewerScrollCommandBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnScrollLeftKeyChanged)));

    /// <summary>
    /// Changing this key resets both axes, scrolling to the top as well as to the left end.
    /// </summary>
    private static void OnScrollLeftKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if ((d as ScrollViewerScrollCommandBehavior) is ScrollViewerScrollCommandBehavior instance)
        {
            instance.ResetScrollOffset();
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.Loaded += AssociatedObject_Loaded;
        this.AssociatedObject.ScrollChanged += AssociatedObject_ScrollChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        this.AssociatedObject.Loaded -= AssociatedObject_Loaded;
        this.AssociatedObject.ScrollChanged -= AssociatedObject_ScrollChanged;
    }

    /// <summary>
    /// ScrollChanged also fires for extent and viewport changes, where VerticalChange is 0, and for
    /// upward scrolls, where it is negative; only a positive change, a downward scroll, can raise
    /// the command.
    /// </summary>
    private void AssociatedObject_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // While the viewer stays within the 40-unit band, each further downward step repeats this
        // check and may execute the command again; CanExecute is the only gate.
        if ((e.VerticalChange > 0) && CanExecuteEndScrollCommand())
        {
            // The command is executed with EndScrollCommandParameter, matching the CanExecute check.
            EndScrollCommand.Execute(EndScrollCommandParameter);
            // Marking the bubbling ScrollChanged handled hides this scroll from handlers further
            // up the tree.
            e.Handled = true;
        }
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
        _ = this.AssociatedObject;
    }

    private bool CanExecuteEndScrollCommand()
    {
        // Before attach and after detach there is no viewer, so the command cannot run.
        if (AssociatedObject is null) return false;
        // ScrollableHeight minus VerticalOffset is the distance left to the bottom: with
        // ScrollableHeight 1000, offset 965 leaves 35 and qualifies, while offset 950 leaves 50
        // and does not.
        return ((AssociatedObject.IsEnabled) &&
            (AssociatedObject.ScrollableHeight - AssociatedObject.VerticalOffset < 40) &&
            (EndScrollCommand is not null) && (EndScrollCommand.CanExecute(EndScrollCommandParameter)));
    }

    private void ResetScrollOffset()
    {
        // Together the two calls bring the viewer back to offset 0 on both axes.
        if (AssociatedObject is not null)
        {
            AssociatedObject?.ScrollToTop();
            AssociatedObject?.ScrollToLeftEnd();
        }
    }

    private void ScrollToLeft()
    {
        if (AssociatedObject is not null)
        {
            var lstBoxPayStatus = new ListBox();
            AssociatedObject?.ScrollToTop();
            AssociatedObject?.ScrollToLeftEnd();
        }
    }
}
