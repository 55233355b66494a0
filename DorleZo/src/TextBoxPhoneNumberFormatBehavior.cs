/*
 * When the TextBox loses keyboard focus, its text is replaced by the FormatAsPhoneNumber result
 * with "-", and the Text binding is pushed to its source.
 */
using LanvoRix;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// TextBox이 Focus가 Lost될 시.... 전화번호 포맷에 맞는지 확인 후 수정 해주는 역할!
    /// </summary>
    public class TextBoxPhoneNumberFormatBehavior : Microsoft.Xaml.Behaviors.Behavior<TextBox>
    {
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool), typeof(TextBoxPhoneNumberFormatBehavior),
            new FrameworkPropertyMetadata(true));

        public bool IsSelectAll { get => (bool)GetValue(IsSelectAllProperty); set => SetValue(IsSelectAllProperty, value); }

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
            if (sender is not TextBox textBox)
                return;

            string newText = textBox.Text.FormatAsPhoneNumber("-");
            if (!string.Equals(textBox.Text, newText, StringComparison.Ordinal))
            {
                textBox.Text = newText;
            }
            textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        private void AssociatedObject_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = this.AssociatedObject;

            string newText = textBox.Text.FormatAsPhoneNumber("-");
            // Text is assigned only when the formatted string differs by ordinal comparison, so a
            // value that is already formatted raises no extra TextChanged.
            if (!string.Equals(textBox.Text, newText, StringComparison.Ordinal))
            {
                textBox.Text = newText;
            }
            // UpdateSource runs even when nothing changed, pushing the current text to the bound
            // source. Without a Text binding, the null check skips it.
            textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
