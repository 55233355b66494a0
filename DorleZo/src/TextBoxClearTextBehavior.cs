/*
 * Declares a TextBox behavior with bindable IsSelectAll and EnterCommand properties, plus helpers
 * that select all text or clear it. IsSelectAll defaults to true and EnterCommand to null. Attach
 * and detach defer entirely to the base class.
 */
using Microsoft.Xaml.Behaviors;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;
public class TextBoxClearTextBehavior : Behavior<TextBox>
{
    public bool IsSelectAll
    {
        get => (bool)GetValue(IsSelectAllProperty);
        set => SetValue(IsSelectAllProperty, value);
    }

    public static readonly DependencyProperty IsSelectAllProperty =
        DependencyProperty.Register(
            "IsSelectAll",
            typeof(bool),
            typeof(TextBoxClearTextBehavior),
            new FrameworkPropertyMetadata(true));

    public ICommand EnterCommand
    {
        get => (ICommand)GetValue(EnterCommandProperty);
        set => SetValue(EnterCommandProperty, value);
    }

    public static readonly DependencyProperty EnterCommandProperty =
        DependencyProperty.Register(
            "EnterCommand",
            typeof(ICommand),
            typeof(TextBoxClearTextBehavior),
            new FrameworkPropertyMetadata(null));

    protected override void OnAttached()
    {
        base.OnAttached();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
    }

    private void AssociatedObject_GotFocus(
        object sender,
        RoutedEventArgs e)
    {
        // BeginInvoke queues SelectAll on the dispatcher, so it runs after the current focus
        // handling finishes rather than inside it.
        this.Dispatcher.BeginInvoke(
            new Action(
                () =>
                {
                    this.AssociatedObject.SelectAll();
                }));
    }

    private void ClearText()
    {
        this.AssociatedObject.Clear();
    }
}
