using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// Great-circle interpolation between GPS points (the sample points of the GIS terrain section).
    /// </summary>
    public static partial class UtilUI
    {
        /// <summary>
        /// Slerp (spherical interpolation) between two GPS points given as X = longitude, Y = latitude in
        /// degrees: the point at fraction t (0 = a, 1 = b) along the great-circle arc from a to b. Points
        /// that coincide (or nearly) are interpolated linearly.
        /// </summary>
        public static System.Windows.Point Slerp(System.Windows.Point a, System.Windows.Point b, double t)
        {
            double lat1 = Util.DegreeToRadian(a.Y), lon1 = Util.DegreeToRadian(a.X);
            double lat2 = Util.DegreeToRadian(b.Y), lon2 = Util.DegreeToRadian(b.X);

            double x1 = Math.Cos(lat1) * Math.Cos(lon1), y1 = Math.Cos(lat1) * Math.Sin(lon1), z1 = Math.Sin(lat1);
            double x2 = Math.Cos(lat2) * Math.Cos(lon2), y2 = Math.Cos(lat2) * Math.Sin(lon2), z2 = Math.Sin(lat2);

            double dot = Math.Clamp(x1 * x2 + y1 * y2 + z1 * z2, -1.0, 1.0);
            double omega = Math.Acos(dot);
            if (omega < 1e-12)
                return new System.Windows.Point(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);

            double sinOmega = Math.Sin(omega);
            double w1 = Math.Sin((1 - t) * omega) / sinOmega;
            double w2 = Math.Sin(t * omega) / sinOmega;

            double x = w1 * x1 + w2 * x2, y = w1 * y1 + w2 * y2, z = w1 * z1 + w2 * z2;
            double lat = Math.Atan2(z, Math.Sqrt(x * x + y * y));
            double lon = Math.Atan2(y, x);
            return new System.Windows.Point(Util.RadianToDegree(lon), Util.RadianToDegree(lat));
        }
    }
}
