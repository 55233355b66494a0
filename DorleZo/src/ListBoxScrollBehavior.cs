/*
 * Keeps a bound item visible in the attached ListBox. Each change of SelectedItem reaches
 * ScrollIntoView through the static changed-callback, which scrolls the list to that item. A
 * change of ResetScrollKey is routed the same way to ResetScrollOffset. The command properties are
 * dependency properties with null defaults, so they can be bound from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class ListBoxScrollBehavior : Behavior<ListBox>
{
    /// <summary>
    /// Null until a binding or setter supplies a command.
    /// </summary>
    public static readonly DependencyProperty EndScrollCommandProperty =
        DependencyProperty.Register(
            nameof(EndScrollCommand),
            typeof(ICommand),
            typeof(ListBoxScrollBehavior),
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
            typeof(ListBoxScrollBehavior),
            new FrameworkPropertyMetadata(null));
    public object? EndScrollCommandParameter
    {
        get => GetValue(EndScrollCommandParameterProperty);
        set => SetValue(EndScrollCommandParameterProperty, value);
    }

    /// <summary>
    /// Works as a trigger whose value is not read. The callback fires only when the new value
    /// differs from the current one, so setting an equal key again does nothing.
    /// </summary>
    public static readonly DependencyProperty ResetScrollKeyProperty =
        DependencyProperty.Register(
            nameof(ResetScrollKey),
            typeof(object),
            typeof(ListBoxScrollBehavior),
            new FrameworkPropertyMetadata(null, OnResetScrollKeyChanged));
    /// <summary>
    /// Static callbacks receive the owning DependencyObject, and the type test routes the change to
    /// that behavior instance.
    /// </summary>
    private static void OnResetScrollKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ListBoxScrollBehavior behavior)
        {
            behavior.ResetScrollOffset();
        }
    }
    public object? ResetScrollKey
    {
        get => GetValue(ResetScrollKeyProperty);
        set => SetValue(ResetScrollKeyProperty, value);
    }

    public static readonly DependencyProperty ResetScrollCommandProperty =
        DependencyProperty.Register(
            nameof(ResetScrollCommand),
            typeof(ICommand),
            typeof(ListBoxScrollBehavior),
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
            typeof(ListBoxScrollBehavior),
            new FrameworkPropertyMetadata(null));
    public object? ResetScrollCommandParameter
    {
        get => GetValue(ResetScrollCommandParameterProperty);
        set => SetValue(ResetScrollCommandParameterProperty, value);
    }

    /// <summary>
    /// Bind this to the selection that the list should keep visible. Every new non-null value
    /// scrolls the list.
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(
            nameof(SelectedItem),
            typeof(object),
            typeof(ListBoxScrollBehavior),
            new FrameworkPropertyMetadata(null, OnSelectedItemChanged));
    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ListBoxScrollBehavior behavior)
        {
            behavior.ScrollIntoView();
        }
    }
    public object? SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    /// <summary>
    /// Loaded is subscribed here and unsubscribed in OnDetaching, so the pair stays balanced across
    /// attach and detach.
    /// </summary>
    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.Loaded += AssociatedObject_Loaded;
    }
    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.Loaded -= AssociatedObject_Loaded;
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void ResetScrollOffset()
    {
    }

    /// <summary>
    /// Does nothing when the behavior is not attached or the item is null. Clearing the selection
    /// therefore leaves the scroll position as it is. A value bound before the behavior is attached
    /// is not applied later, because the changed-callback is the only caller.
    /// </summary>
    private void ScrollIntoView()
    {
        if ((AssociatedObject is not null) && (SelectedItem is not null))
        {
            AssociatedObject.ScrollIntoView(SelectedItem);
        }
    }
}
