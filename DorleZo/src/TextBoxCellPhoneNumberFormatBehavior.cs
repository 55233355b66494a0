/*
 * Reformats a TextBox's text as a cell phone number when keyboard focus leaves it. The handler
 * subscribed on attach passes Text through FormatAsCellPhoneNumber and writes the result back only
 * if it differs by ordinal comparison. It then pushes Text to its binding source.
 */
using LanvoRix;

using Microsoft.Xaml.Behaviors;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;
public class TextBoxCellPhoneNumberFormatBehavior : Behavior<TextBox>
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
            typeof(TextBoxCellPhoneNumberFormatBehavior),
            new FrameworkPropertyMetadata(true));

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.LostKeyboardFocus += AssociatedObject_LostKeyboardFocus;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        this.AssociatedObject.LostKeyboardFocus -= AssociatedObject_LostKeyboardFocus;
    }

    private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
    {
        if ((sender is TextBox txtBox) is false) return;

        var phoneNumber = txtBox.Text.FormatAsCellPhoneNumber();
        if (string.Equals(txtBox.Text, phoneNumber, StringComparison.Ordinal) is false)
        {
            txtBox.Text = phoneNumber;
        }
        txtBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
    }

    private void AssociatedObject_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        var txtBox = this.AssociatedObject;

        var phoneNumber = txtBox.Text.FormatAsCellPhoneNumber();
        // Ordinal comparison means any difference, including case or spacing, counts as a change.
        if (string.Equals(txtBox.Text, phoneNumber, StringComparison.Ordinal) is false)
        {
            txtBox.Text = phoneNumber;
        }
        // UpdateSource runs even when the text was unchanged, so the source is refreshed whatever
        // the binding's UpdateSourceTrigger; a TextBox without a Text binding skips this step.
        txtBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
    }
}
