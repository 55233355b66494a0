/*
 * Extension helpers that parse color text and derive faded or darkened WPF colors and solid
 * brushes. Opacity scales only alpha and shade scales only the RGB channels. When an error is
 * caught, each helper hands back its input instead of throwing.
 */
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace FensaTia {
    public static class UtilUIExtensions {
        public static Color? ToColor(this string self) {
            try {
                // Text that ColorConverter cannot parse yields null instead of an exception.
                return (Color?)ColorConverter.ConvertFromString(self);
            } catch {
                return null;
            }
        }
        public static Color ToOpacity(this Color self, double opacity) {
            try {
                // The product is truncated to a byte, so alpha 255 at opacity 0.5 gives 127.5,
                // which becomes 127.
                return Color.FromArgb(
                        (byte)(self.A * opacity),
                        self.R,
                        self.G,
                        self.B);
            } catch { }
            return self;
        }
        public static Color ToShade(this Color self, double shade) {
            try {
                // Shade 0.5 halves each channel, so red 200 becomes 100, while alpha stays as it
                // was.
                return Color.FromArgb(
                        self.A,
                        (byte)(self.R * shade),
                        (byte)(self.G * shade),
                        (byte)(self.B * shade));
            } catch { }
            return self;
        }
        public static SolidColorBrush ToOpacity(this SolidColorBrush self, double opacity) {
            try {
                // Returns a new brush and leaves the original brush unchanged.
                return new SolidColorBrush(
                        Color.FromArgb(
                            (byte)(self.Color.A * opacity),
                            self.Color.R,
                            self.Color.G,
                            self.Color.B));
            } catch { }
            return self;
        }
        public static SolidColorBrush ToShade(this SolidColorBrush self, double shade) {
            try {
                return new SolidColorBrush(
                        Color.FromArgb(
                            self.Color.A,
                            (byte)(self.Color.R * shade),
                            (byte)(self.Color.G * shade),
                            (byte)(self.Color.B * shade)));
            } catch { }
            return self;
        }
    } // static class UtilUIExtensions
}
