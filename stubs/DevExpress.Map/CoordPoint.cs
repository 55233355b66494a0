// Stand-in for DevExpress.Map.CoordPoint: a map coordinate whose X/Y are read through GetX/GetY.
namespace DevExpress.Map;

public abstract class CoordPoint
{
    public abstract double GetX();
    public abstract double GetY();

    public override bool Equals(object obj)
        => obj is CoordPoint p && p.GetType() == GetType() && p.GetX() == GetX() && p.GetY() == GetY();

    public override int GetHashCode() => HashCode.Combine(GetType(), GetX(), GetY());

    public static bool operator ==(CoordPoint a, CoordPoint b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(CoordPoint a, CoordPoint b) => !(a == b);
}
