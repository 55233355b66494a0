/*
 * Builds a blue map dot for one Suyongga entry from an object, name, address and x/y coordinates.
 */
using DevExpress.Map;
using DevExpress.Xpf.Map;
using System.Windows.Media;

namespace AlraVio
{ 
    public class SuyonggaMapDot : MapDot
    {
        /// <summary>
        /// The object passed as t is kept as DataContext, so handlers can get back to the source
        /// record.
        /// </summary>
        public SuyonggaMapDot(object t, string name, string address, double x, double y)
        {
            DataContext = t;
            // GeoPoint takes latitude first, so y is used as latitude and x as longitude.
            Location = new DevExpress.Xpf.Map.GeoPoint(y, x);
            DisplayName = name;
            Address = address;
            Size = 8;
            SelectedStroke = new SolidColorBrush(System.Windows.Media.Colors.Red);
            SelectedStrokeStyle = new StrokeStyle() { Thickness = 0.5 };
            Fill = new SolidColorBrush(System.Windows.Media.Colors.Blue);
            Stroke = System.Windows.Media.Brushes.Blue;
        }

        public object DataContext { get; set; }

        public string DisplayName { get; set; }

        public string Address { get; set; }

        public string SuyPKMain { get; set; }

        private bool _IsRegist;
        public bool IsRegist
        {
            get => _IsRegist;
            set
            {
                _IsRegist = value;
            }
        }
    }
}
