// Stand-in for DevExpress.Xpf.Map.GeoPoint: a latitude/longitude coordinate (X = longitude, Y = latitude).
using System.Globalization;
using DevExpress.Map;

namespace DevExpress.Xpf.Map;

public class GeoPoint : CoordPoint
{
    public GeoPoint() { }

    public GeoPoint(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;
    }

    public double Latitude { get; set; }
    public double Longitude { get; set; }

    public override double GetX() => Longitude;
    public override double GetY() => Latitude;

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", Latitude, Longitude);
}
