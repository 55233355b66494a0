/*
 * Registers an attached bool property, IsDropDownClosed, which any DependencyObject can carry and
 * which defaults to false. Static Get/Set accessors are provided, and XAML uses them to read and
 * write it. The change callback takes no action, so the value is only stored for bindings, styles
 * or triggers to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// ComboBox 확장 속성 (고유 Property를 구현)
    /// </summary>
    public static class ComboBoxProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty IsDropDownClosedProperty =
            DependencyProperty.RegisterAttached("IsDropDownClosed",
                                                typeof(bool),
                                                typeof(ComboBoxProperties),
                                                new FrameworkPropertyMetadata(false, OnIsDropDownClosedPropertyChanged));

        /// <summary>
        /// Has an empty body, so a change never touches the ComboBox itself.
        /// </summary>
        private static void OnIsDropDownClosedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        public static bool GetIsDropDownClosed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDropDownClosedProperty);
        }

        public static void SetIsDropDownClosed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDropDownClosedProperty, value);
        }



    }
}
