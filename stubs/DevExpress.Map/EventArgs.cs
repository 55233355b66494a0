// Stand-in for DevExpress.Xpf.Map event args: ViewportChangedEventArgs, MapItemSelectionChangedEventArgs, ShapesLoadedEventArgs.
namespace DevExpress.Xpf.Map;

public class ViewportChangedEventArgs : EventArgs
{
    public ViewportChangedEventArgs(GeoPoint topLeft, GeoPoint bottomRight)
    {
        TopLeft = topLeft;
        BottomRight = bottomRight;
    }

    public GeoPoint TopLeft { get; }
    public GeoPoint BottomRight { get; }
}

public class MapItemSelectionChangedEventArgs : EventArgs
{
    public MapItemSelectionChangedEventArgs(IList<object> selection) => Selection = selection;

    public IList<object> Selection { get; }
}

public class ShapesLoadedEventArgs : EventArgs
{
    public ShapesLoadedEventArgs(IList<MapItem> shapes) => Shapes = shapes;

    public IList<MapItem> Shapes { get; }
}
