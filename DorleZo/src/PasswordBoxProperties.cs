/*
 * Adds attached properties that expose a PasswordBox's state to bindings. Setting MonitorPassword
 * to true hooks PasswordChanged. From then on, each change recomputes HasText and copies the
 * plaintext Password into PasswordText. Data flows only from the box outward: the PasswordText
 * change callback is empty, so writing PasswordText never changes what the box shows. HasText has
 * no public setter here, so only the monitoring path updates it.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// PasswordBox 확장 속성 (고유 Property를 구현)
    /// </summary>
    public static class PasswordBoxProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty PasswordTextProperty =
            DependencyProperty.RegisterAttached("PasswordText",
                                                typeof(string),
                                                typeof(PasswordBoxProperties),
                                                new FrameworkPropertyMetadata(null, PasswordTextProperty_Changed));

        /// <summary>
        /// Only takes effect on a PasswordBox. Other element types still store the value but get no
        /// handler.
        /// </summary>
        public static readonly DependencyProperty MonitorPasswordProperty =
            DependencyProperty.RegisterAttached("MonitorPassword",
                                                typeof(bool),
                                                typeof(PasswordBoxProperties),
                                                new FrameworkPropertyMetadata(false, MonitorPasswordProperty_Changed));

        /// <summary>
        /// Has plain metadata with no callback. SetHasText writes it from the box's current
        /// password length.
        /// </summary>
        public static readonly DependencyProperty HasTextProperty =
            DependencyProperty.RegisterAttached("HasText",
                                                typeof(bool),
                                                typeof(PasswordBoxProperties), new PropertyMetadata(false));






        private static void PasswordTextProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        public static string GetPasswordText(DependencyObject obj)
        {
            return (string)obj.GetValue(PasswordTextProperty);
        }

        public static void SetPasswordText(DependencyObject obj, string value)
        {
            obj.SetValue(PasswordTextProperty, value);
        }


        private static void MonitorPasswordProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not PasswordBox passwordBox)
                return;

            // Removes the handler first so that a repeated true cannot attach it twice. Removing a
            // handler that is not attached does nothing, which is what makes false a clean detach.
            passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
            if ((bool)e.NewValue)
            {
                // Seeds HasText right away, so a password already present before monitoring starts
                // is reflected without waiting for a PasswordChanged event.
                SetHasText(passwordBox);

                passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
            }
        }
        public static void SetMonitorPassword(PasswordBox element, bool value)
        {
            element.SetValue(MonitorPasswordProperty, value);
        }

        public static bool GetMonitorPassword(PasswordBox element)
        {
            return (bool)element.GetValue(MonitorPasswordProperty);
        }

        private static void SetHasText(PasswordBox element)
        {
            // True for any non-empty password: a length of 1 gives true, and 0 gives false.
            element.SetValue(HasTextProperty, element.SecurePassword.Length > 0);
        }

        public static bool GetHasText(PasswordBox element)
        {
            return (bool)element.GetValue(HasTextProperty);
        }

        private static void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;

            SetHasText(passwordBox);
            // Runs after HasText on every change, so both properties describe the same password.
            SetPasswordText(passwordBox, passwordBox.Password);
        }
    }
}
