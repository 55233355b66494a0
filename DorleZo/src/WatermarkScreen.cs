/*
 * A control that is shown only when there is watermark text. Each change of WatermarkText runs a
 * callback that sets Visibility, collapsing the control when the text is null, empty or
 * whitespace-only.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    public class WatermarkScreen : System.Windows.Controls.Control
    {
        public string? WatermarkText
        {
            get { return (string?)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }


        static WatermarkScreen()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(WatermarkScreen), new FrameworkPropertyMetadata(typeof(WatermarkScreen)));
            IsTabStopProperty.OverrideMetadata(
                typeof(WatermarkScreen), new FrameworkPropertyMetadata(false));
        }

        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.Register(
                nameof(WatermarkText),
                typeof(string),
                typeof(WatermarkScreen),
                new FrameworkPropertyMetadata(null, WatermarkTextProperty_Changed)
            );

        /// <summary>
        /// Static because WPF change callbacks are static; it casts the sender back to its instance
        /// and delegates to it.
        /// </summary>
        private static void WatermarkTextProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var watermarkScreen = (WatermarkScreen)d;

            watermarkScreen.ApplyWatermarkText();
        }

        private void ApplyWatermarkText()
        {
            // IsNullOrWhiteSpace covers null, an empty string and whitespace-only text, and all of
            // these collapse the control. Any other text, such as " A ", makes it Visible.
            // Collapsed also removes the control from layout.
            if (string.IsNullOrWhiteSpace(WatermarkText))
            {
                Visibility = Visibility.Collapsed;
            }
            else
            {
                Visibility = Visibility.Visible;
            }
        }
    }
}
