// Stand-in for QRCoder.Xaml.XamlQRCode (QRCoder.Xaml package): draws a QRCodeData's module matrix as a WPF DrawingImage.
using System.Windows;
using System.Windows.Media;

namespace QRCoder.Xaml
{
    public class XamlQRCode : IDisposable
    {
        // QRCodeData's module matrix carries a 4-module quiet zone on each side
        private const int QuietZoneModules = 4;

        private QRCodeData _qrCodeData;

        public XamlQRCode(QRCodeData data)
        {
            _qrCodeData = data;
        }

        // moduleSize: width and height of one module; drawQuietZones: keep the matrix's quiet zone
        public DrawingImage GetGraphic(Size moduleSize, Brush darkColorBrush, Brush lightColorBrush, bool drawQuietZones = true)
        {
            var matrix = _qrCodeData.ModuleMatrix;
            int offset = drawQuietZones ? 0 : QuietZoneModules;
            int count = matrix.Count - 2 * offset;

            var group = new DrawingGroup();
            group.Children.Add(new GeometryDrawing(lightColorBrush, null,
                new RectangleGeometry(new Rect(0, 0, count * moduleSize.Width, count * moduleSize.Height))));

            var dark = new GeometryGroup();
            for (int y = 0; y < count; y++)
            {
                for (int x = 0; x < count; x++)
                {
                    if (matrix[y + offset][x + offset])
                        dark.Children.Add(new RectangleGeometry(new Rect(x * moduleSize.Width, y * moduleSize.Height, moduleSize.Width, moduleSize.Height)));
                }
            }
            group.Children.Add(new GeometryDrawing(darkColorBrush, null, dark));

            return new DrawingImage(group);
        }

        public void Dispose()
        {
            _qrCodeData = null;
        }
    }
}
