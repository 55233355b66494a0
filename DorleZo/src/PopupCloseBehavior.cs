/*
 * Closes the attached Popup when the mouse leaves it. It sets both the Popup's own IsOpen and this
 * behavior's IsOpen to false, so a binding on either sees the close. Nothing here sets IsOpen to
 * true, so opening is left to other code.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class PopupCloseBehavior : Behavior<Popup>
{
    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.Register(
            nameof(IsOpen),
            typeof(bool),
            typeof(PopupCloseBehavior),
            new FrameworkPropertyMetadata(false));
    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    /// <summary>
    /// LostFocus and MouseLeave are subscribed together here and removed together in OnDetaching.
    /// </summary>
    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.LostFocus += AssociatedObject_LostFocus;
        AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
    }
    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
        AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
    }

    private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
    {
    }
    private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
    {
        // マウスが外れた時に閉じる
        IsOpen = false;
        // Writing the Popup directly closes it even when this behavior's IsOpen is not bound to
        // it.
        AssociatedObject.IsOpen = false;
    }
}
