/*
 * Reports that a UIElement should be hidden by setting the two-way IsVisible property to false
 * when the mouse leaves it. The element's own Visibility is not touched here, so whatever binds
 * IsVisible decides what closing means. Both handlers are added in OnAttached and removed in
 * OnDetaching.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// UIElement 关闭
    /// </summary>
    public class UIElementCloseBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// 标识UIElement是否可见<br/>
        /// </summary>
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        /// <summary>
        /// Set to false when the mouse leaves; the property binds two-way by default, so
        /// the bound source receives this value.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible",
                                                                                                 typeof(bool),
                                                                                                 typeof(UIElementCloseBehavior),
                                                                                                 new FrameworkPropertyMetadata(default(bool), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnisVisiblePropertyChanged));

        private static void OnisVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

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

        /// <summary>
        /// This sets false on every MouseLeave, even when the value is already false; this class
        /// never sets it back to true, so the bound source has to reopen the element.
        /// </summary>
        private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
        {
            IsVisible = false;
        }
    }
}
