// Stand-in for DevExpress.Xpf.Map map items (MapItem, shapes, MapCustomElement, MapPushpin, MapDot ...), StrokeStyle, attributes and ISupportCoordPoints: each item keeps the values it is given.
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Map;

namespace DevExpress.Xpf.Map;

public class CoordPointCollection : ObservableCollection<CoordPoint> { }

public interface ISupportCoordPoints
{
    CoordPointCollection Points { get; }
}

public class StrokeStyle
{
    public double Thickness { get; set; } = 1;
    public PenLineCap DashCap { get; set; }
    public PenLineCap StartLineCap { get; set; }
    public PenLineCap EndLineCap { get; set; }
}

public class MapItemAttribute
{
    public string Name { get; set; }
    public object Value { get; set; }
}

public class MapItemAttributeCollection : Collection<MapItemAttribute>
{
    /// <summary>The attribute with that name, or null.</summary>
    public MapItemAttribute this[string name] => this.FirstOrDefault(a => a.Name == name);
}

public abstract class MapItem : MapDependencyObject
{
    public bool Visible { get; set; } = true;
    public object Tag { get; set; }
    public string ToolTipPattern { get; set; }
    public MapItemAttributeCollection Attributes { get; } = new MapItemAttributeCollection();
}

/// <summary>A drawn item with fill and outline for its normal, selected and highlighted looks.</summary>
public abstract class MapShape : MapItem
{
    public Brush Fill { get; set; }
    public Brush Stroke { get; set; }
    public StrokeStyle StrokeStyle { get; set; } = new StrokeStyle();
    public Brush SelectedFill { get; set; }
    public Brush SelectedStroke { get; set; }
    public StrokeStyle SelectedStrokeStyle { get; set; }
    public Brush HighlightFill { get; set; }
    public Brush HighlightStroke { get; set; }
    public bool EnableHighlighting { get; set; } = true;

    internal abstract IEnumerable<CoordPoint> ShapePoints { get; }

    /// <summary>The middle of the box that holds the shape's points (null when it has none).</summary>
    public CoordPoint GetCenter()
    {
        var points = ShapePoints.Where(p => p != null).ToList();
        if (points.Count == 0)
            return null;
        return new GeoPoint(
            (points.Min(p => p.GetY()) + points.Max(p => p.GetY())) / 2,
            (points.Min(p => p.GetX()) + points.Max(p => p.GetX())) / 2);
    }
}

public class MapPolyline : MapShape, ISupportCoordPoints
{
    public CoordPointCollection Points { get; set; } = new CoordPointCollection();
    internal override IEnumerable<CoordPoint> ShapePoints => Points;
}

public class MapPolygon : MapShape, ISupportCoordPoints
{
    public CoordPointCollection Points { get; } = new CoordPointCollection();
    internal override IEnumerable<CoordPoint> ShapePoints => Points;
}

/// <summary>A closed outline (a KML polygon's outer ring).</summary>
public class MapPath : MapShape, ISupportCoordPoints
{
    private readonly CoordPointCollection points = new CoordPointCollection();
    CoordPointCollection ISupportCoordPoints.Points => points;
    internal override IEnumerable<CoordPoint> ShapePoints => points;
}

public class MapLine : MapShape
{
    internal override IEnumerable<CoordPoint> ShapePoints => [];
}

public class MapRectangle : MapShape
{
    internal override IEnumerable<CoordPoint> ShapePoints => [];
}

public class MapEllipse : MapShape
{
    internal override IEnumerable<CoordPoint> ShapePoints => [];
}

public class MapDot : MapShape
{
    public GeoPoint Location { get; set; }
    public double Size { get; set; }
    internal override IEnumerable<CoordPoint> ShapePoints => new[] { Location };
}

public class MapCustomElement : MapItem
{
    public CoordPoint Location { get; set; }
    public object Content { get; set; }
}

public enum MapPushpinState
{
    Normal,
    Busy,
}

public class MapPushpin : MapItem
{
    public CoordPoint Location { get; set; }
    public string Text { get; set; }
    public MapPushpinState State { get; set; }
    public bool IsHighlighted { get; set; }

    /// <summary>Raised when the pin is clicked on screen; this stand-in draws nothing, so no click reaches it.</summary>
    public event MouseButtonEventHandler MouseLeftButtonUp;
}
