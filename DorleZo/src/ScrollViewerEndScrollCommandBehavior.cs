/*
 * Runs EndScrollCommand when the attached ScrollViewer is scrolled downward to within 40 pixels of
 * its bottom. It also jumps the view to the top or bottom, and to the left edge, when one of two
 * trigger properties changes. ScrollChanged feeds CanExecuteEndScrollCommand, which requires an
 * enabled viewer near the bottom and a command that accepts the bound parameter. Only then is the
 * command executed and the event marked handled. The values of ResetScrollKey and
 * ResetScrollKeyToBottom are never read; only their changes act.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class ScrollViewerEndScrollCommandBehavior : Behavior<ScrollViewer>
{
    /// <summary>
    /// Null by default. With no command bound, reaching the end raises nothing, because
    /// CanExecuteEndScrollCommand returns false.
    /// </summary>
    public static readonly DependencyProperty EndScrollCommandProperty =
        DependencyProperty.Register(
            nameof(EndScrollCommand),
            typeof(ICommand),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));
    public ICommand EndScrollCommand
    {
        get => (ICommand)GetValue(EndScrollCommandProperty);
        set => SetValue(EndScrollCommandProperty, value);
    }

    public static readonly DependencyProperty EndScrollCommandParameterProperty =
        DependencyProperty.Register(
            nameof(EndScrollCommandParameter),
            typeof(object),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));
    public object? EndScrollCommandParameter
    {
        get => GetValue(EndScrollCommandParameterProperty);
        set => SetValue(EndScrollCommandParameterProperty, value);
    }

    /// <summary>
    /// Any change of value, such as a binding to a changing identifier, jumps the view to the top.
    /// Setting an equal value does nothing, because the callback fires only on change.
    /// </summary>
    public static readonly DependencyProperty ResetScrollKeyProperty =
        DependencyProperty.Register(
            nameof(ResetScrollKey),
            typeof(object),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null, OnResetScrollKeyChanged));
    private static void OnResetScrollKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ScrollViewerEndScrollCommandBehavior behavior)
        {
            behavior.ResetScrollOffset();
        }
    }
    public object? ResetScrollKey
    {
        get => GetValue(ResetScrollKeyProperty);
        set => SetValue(ResetScrollKeyProperty, value);
    }

    /// <summary>
    /// Same trigger pattern, but scrolls to the bottom. The ScrollChanged caused by that jump moves
    /// down and ends inside the 40-pixel zone, so it can itself run EndScrollCommand.
    /// </summary>
    public static readonly DependencyProperty ResetScrollKeyToBottomProperty =
        DependencyProperty.Register(
            nameof(ResetScrollKeyToBottom),
            typeof(object),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null, OnResetScrollKeyToBottomChanged));
    private static void OnResetScrollKeyToBottomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ScrollViewerEndScrollCommandBehavior behavior)
        {
            behavior.ResetScrollOffset(isTop: false);
        }
    }
    public object? ResetScrollKeyToBottom
    {
        get => GetValue(ResetScrollKeyToBottomProperty);
        set => SetValue(ResetScrollKeyToBottomProperty, value);
    }

    public static readonly DependencyProperty ResetScrollCommandProperty =
        DependencyProperty.Register(
            nameof(ResetScrollCommand),
            typeof(ICommand),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));
    public ICommand ResetScrollCommand
    {
        get => (ICommand)GetValue(ResetScrollCommandProperty);
        set => SetValue(ResetScrollCommandProperty, value);
    }

    public static readonly DependencyProperty ResetScrollCommandParameterProperty =
        DependencyProperty.Register(
            nameof(ResetScrollCommandParameter),
            typeof(object),
            typeof(ScrollViewerEndScrollCommandBehavior),
            new FrameworkPropertyMetadata(null));
    public object? ResetScrollCommandParameter
    {
        get => GetValue(ResetScrollCommandParameterProperty);
        set => SetValue(ResetScrollCommandParameterProperty, value);
    }

    /// <summary>
    /// Loaded and ScrollChanged are hooked here and unhooked in OnDetaching in matching pairs.
    /// </summary>
    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.Loaded += AssociatedObject_Loaded;
        AssociatedObject.ScrollChanged += AssociatedObject_ScrollChanged;
    }
    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.Loaded -= AssociatedObject_Loaded;
        AssociatedObject.ScrollChanged -= AssociatedObject_ScrollChanged;
    }

    private void AssociatedObject_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // Only downward movement counts. Scrolling up near the bottom does not fire, and neither
        // does an extent or viewport change with no vertical movement, such as content growing
        // after the command runs. Each further downward step inside the zone can fire again.
        if ((e.VerticalChange > 0.0) && CanExecuteEndScrollCommand())
        {
            // The command runs with the bound parameter, the same value that CanExecute was checked
            // with.
            EndScrollCommand.Execute(EndScrollCommandParameter);
            // Stops the bubbling ScrollChanged from reaching outer handlers once the command has
            // run.
            e.Handled = true;
        }
    }
    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Example: ScrollableHeight 1000 and VerticalOffset 965 leave 35, which is below 40, so the
    /// command may run. At offset 950 the remaining 50 block it. Returns false before the behavior
    /// is attached.
    /// </summary>
    private bool CanExecuteEndScrollCommand()
    {
        if (AssociatedObject is null)
        {
            return false;
        }

        // 最下部から40px以内
        return (AssociatedObject.IsEnabled && ((AssociatedObject.ScrollableHeight - AssociatedObject.VerticalOffset) < 40.0) &&
               (EndScrollCommand is not null) && (EndScrollCommand.CanExecute(EndScrollCommandParameter)));
    }

    /// <summary>
    /// isTop chooses the vertical end, and the horizontal offset returns to the left edge in both
    /// cases. While detached the call does nothing, so a key change made before attachment is not
    /// replayed.
    /// </summary>
    private void ResetScrollOffset(bool isTop = true)
    {
        if (AssociatedObject is not null)
        {
            if (isTop)
            {
                AssociatedObject?.ScrollToTop();
            }
            else
            {
                AssociatedObject?.ScrollToBottom();
            }

            AssociatedObject?.ScrollToLeftEnd();
        }
    }
}
