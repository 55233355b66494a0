using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// TextBox 확장 속성 인터체인지 인터페이스 (고유 Property를 구현)
    /// </summary>
    public static class TextBoxProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty EnterKeyDownProperty =
            DependencyProperty.RegisterAttached(
                                                "EnterKeyDown",
                                                typeof(ICommand),
                                                typeof(TextBoxProperties),
                                                new FrameworkPropertyMetadata(OnEnterKeyDownChanged));



        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty EscKeyDownProperty =
            DependencyProperty.RegisterAttached(
                                                "EscKeyDown",
                                                typeof(ICommand),
                                                typeof(TextBoxProperties),
                                                new FrameworkPropertyMetadata(OnEscKeyDownChanged));



        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty ClearTextCommandProperty =
            DependencyProperty.RegisterAttached(
                                                "ClearTextCommand",
                                                typeof(ICommand),
                                                typeof(TextBoxProperties),
                                                new FrameworkPropertyMetadata(null));



        /// <summary>
        /// TextBox에 ICommand 명령을 엶
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ICommand GetEnterKeyDown(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(EnterKeyDownProperty);
        }

        /// <summary>
        /// TextBox에 ICommand 명령을 설정
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetEnterKeyDown(DependencyObject obj, ICommand value)
        {
            obj.SetValue(EnterKeyDownProperty, value);
        }

        /// <summary>
        /// 속성 변경에 대한 이벤트 핸들러 추가
        /// - Enter Key ICommand 명령
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnEnterKeyDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The hard cast means attaching this to a non-TextBox throws at once instead of being
            // ignored.
            var _txt = (TextBox)d;

            // Attaches only on null-to-command and detaches only on command-to-null, so replacing
            // one command with another keeps the single handler.
            if (e.OldValue is null && e.NewValue is not null)
            {
                _txt.PreviewKeyDown += TextBox_OnEnterKeyDown;
            }
            else if (e.OldValue is not null && e.NewValue is null)
            {
                _txt.PreviewKeyDown -= TextBox_OnEnterKeyDown;
            }
        }

        /// <summary>
        /// Enter Key 속성 이벤트 핸들러 추가
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void TextBox_OnEnterKeyDown(object sender, KeyEventArgs e)
        {
            // Runs in PreviewKeyDown, so the command fires before the TextBox handles the key; the
            // event is not marked handled, so the TextBox still gets the key.
            if ((e.Key == Key.Return) || (e.Key == Key.Return))
            {
                var _txt = sender as TextBox;

                if (_txt is not null)
                {
                    var temp = TextBoxProperties.GetEnterKeyDown(_txt);

                    // The TextBox is passed as the parameter to both CanExecute and Execute.
                    if (temp is not null && temp.CanExecute(_txt))
                    {
                        temp?.Execute(_txt);
                    }
                }
            }

        }

        /// <summary>
        /// TextBox에 ICommand 명령을 엶
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ICommand GetEscKeyDown(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(EscKeyDownProperty);
        }

        /// <summary>
        /// TextBox에 ICommand 명령을 설정
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetEscKeyDown(DependencyObject obj, ICommand value)
        {
            obj.SetValue(EscKeyDownProperty, value);
        }

        /// <summary>
        /// 속성 변경에 대한 이벤트 핸들러 추가
        /// - Esc Key ICommand 명령
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnEscKeyDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Like Enter, a non-TextBox target throws from the cast.
            var _txt = (TextBox)d;

            if (e.OldValue is null && e.NewValue is not null)
            {
                _txt.PreviewKeyDown += TextBox_OnEscKeyDown;
            }
            else if (e.OldValue is not null && e.NewValue is null)
            {
                _txt.PreviewKeyDown -= TextBox_OnEscKeyDown;
            }
        }

        /// <summary>
        /// Esc Key 속성 이벤트 핸들러 추가
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void TextBox_OnEscKeyDown(object sender, KeyEventArgs e)
        {
            // The key is not marked handled, so Escape keeps flowing to parents after the command
            // runs, for example to close a dialog.
            if ((e.Key == Key.Escape))
            {
                var _txt = sender as TextBox;

                if (_txt is not null)
                {
                    var temp = TextBoxProperties.GetEscKeyDown(_txt);

                    if (temp is not null && temp.CanExecute(_txt))
                    {
                        temp?.Execute(_txt);
                    }
                }
            }

        }
        /// <summary>
        /// TextBox에 ICommand 명령을 엶
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ICommand GetClearTextCommand(DependencyObject obj)
        {
            // No change callback is registered, so this stores a command for templates or bindings
            // to use; nothing here runs it.
            return (ICommand)obj.GetValue(ClearTextCommandProperty);
        }

        /// <summary>
        /// TextBox에 ICommand 명령을 설정
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetClearTextCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(ClearTextCommandProperty, value);
        }
    }
}
