/*
 * Copies the associated element's ActualWidth into the FrameworkElementActualWidth dependency
 * property when the element raises Loaded. Because that property binds two-way by default, the
 * value flows out to a bound source. The Loaded handler is hooked in OnAttached and removed in
 * OnDetaching, so the copy happens only while the behavior is attached. Width changes after Loaded
 * are not tracked; the value is refreshed only on a later Loaded.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;

namespace DorleZo
{
    /// <summary>
    /// FrameworkElement ActualWidth 行为
    /// </summary>
    public class FrameworkElementActualWidthBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// FrameworkElement ActualWidth
        /// </summary>
        public double FrameworkElementActualWidth { get => (double)GetValue(FrameworkElementActualWidthProperty); set => SetValue(FrameworkElementActualWidthProperty, value); }

        /// <summary>
        /// Two-way by default, so a plain binding in markup pushes the measured width back to its
        /// source without setting Mode.
        /// </summary>
        public static readonly DependencyProperty FrameworkElementActualWidthProperty = DependencyProperty.Register("FrameworkElementActualWidth",
                                                                                                                       typeof(double),
                                                                                                                       typeof(FrameworkElementActualWidthBehavior),
                                                                                                                       new FrameworkPropertyMetadata(default(double),
                                                                                                                                                     FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                                                                                                     FrameworkElementActualWidthPropertyChanged));

        private static void FrameworkElementActualWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        /// <summary>
        /// ActualWidth is read here because layout has run by the time Loaded is raised; before
        /// layout it is 0.
        /// </summary>
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            if (AssociatedObject is FrameworkElement obj)
                FrameworkElementActualWidth = obj.ActualWidth;
        }
    }
}
