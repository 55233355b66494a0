/*
 * Makes a TextBox select all its text each time it gets focus, or put the caret at the start when
 * IsMoveToBegin is true, and runs EnterCommand when Enter is pressed. IsSelectAll is read only in
 * OnAttached and OnDetaching, so it decides once whether the focus handler is hooked at all.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// 文本框全选
    /// </summary>
    public class TextBoxSelectAllBehavior : Behavior<TextBox>
    {
        // 是否全选
        public bool IsSelectAll { get => (bool)GetValue(IsSelectAllProperty); set => SetValue(IsSelectAllProperty, value); }

        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool), typeof(TextBoxSelectAllBehavior), new FrameworkPropertyMetadata(true));

        // 是否移动到首部
        public bool IsMoveToBegin { get => (bool)GetValue(IsMoveToBeginProperty); set => SetValue(IsMoveToBeginProperty, value); }

        public static readonly DependencyProperty IsMoveToBeginProperty = DependencyProperty.Register("IsMoveToBegin", typeof(bool), typeof(TextBoxSelectAllBehavior), new FrameworkPropertyMetadata(false));

        // Enter 命令参数
        public ICommand EnterCommand { get => (ICommand)GetValue(EnterCommandProperty); set => SetValue(EnterCommandProperty, value); }

        public static readonly DependencyProperty EnterCommandProperty = DependencyProperty.Register("EnterCommand", typeof(ICommand), typeof(TextBoxSelectAllBehavior), new FrameworkPropertyMetadata());

        protected override void OnAttached()
        {
            base.OnAttached();

            if (IsSelectAll)
                AssociatedObject.GotFocus += AssociatedObject_GotFocus;
            AssociatedObject.KeyDown += AssociatedObject_KeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (IsSelectAll)
                AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
            AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
        }

        /// <summary>
        /// The caret move or the selection is queued with BeginInvoke, so it runs after the current
        /// focus event has finished rather than inside it.
        /// </summary>
        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            if (IsMoveToBegin)
                Dispatcher.BeginInvoke(() => AssociatedObject.CaretIndex = 0);
            else
                Dispatcher.BeginInvoke(AssociatedObject.SelectAll);
        }

        /// <summary>
        /// The KeyEventArgs itself is passed as the command parameter, and marking it handled stops
        /// further KeyDown routing. Nothing runs when EnterCommand is null, so Enter then behaves
        /// normally.
        /// </summary>
        private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && EnterCommand != null)
            {
                EnterCommand?.Execute(e);
                e.Handled = true;
            }
        }
    }
}
