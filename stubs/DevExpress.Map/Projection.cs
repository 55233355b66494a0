// Stand-in for DevExpress.Xpf.Map ProjectionBase and SphericalMercatorProjection: geo <-> map-unit conversion (map units run 0..1 from the top-left corner).
using System.Windows;

namespace DevExpress.Xpf.Map;

public abstract class ProjectionBase
{
    internal abstract Point GeoToMapUnit(GeoPoint point);
    internal abstract GeoPoint MapUnitToGeo(Point unit);
}

/// <summary>Web (spherical) Mercator on a square world, latitudes clipped to +-85.0511.</summary>
public class SphericalMercatorProjection : ProjectionBase
{
    private const double MaxLatitude = 85.05112878;

    internal override Point GeoToMapUnit(GeoPoint point)
    {
        double lat = Math.Clamp(point.Latitude, -MaxLatitude, MaxLatitude) * Math.PI / 180;
        double x = (point.Longitude + 180) / 360;
        double y = 0.5 - Math.Log(Math.Tan(Math.PI / 4 + lat / 2)) / (2 * Math.PI);
        return new Point(x, y);
    }

    internal override GeoPoint MapUnitToGeo(Point unit)
    {
        double lon = unit.X * 360 - 180;
        double lat = (2 * Math.Atan(Math.Exp((0.5 - unit.Y) * 2 * Math.PI)) - Math.PI / 2) * 180 / Math.PI;
        return new GeoPoint(lat, lon);
    }
}
