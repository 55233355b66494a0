/*
 * Pushes the TextBox text to its bound source on every TextChanged, so the source updates with
 * each keystroke whatever UpdateSourceTrigger the binding uses; without a Text binding, the
 * null-conditional call does nothing.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// 文本变化可直接更新源
    /// </summary>
    public class TextBoxTextChangedUpdateSourceBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.TextChanged += AssociatedObject_TextChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
        }

        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox tb)
                tb.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
