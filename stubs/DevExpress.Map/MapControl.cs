// Stand-in for DevExpress.Xpf.Map.MapControl: a plain WPF control that holds its layers, center and zoom, and converts screen points to coordinates (nothing is drawn).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Map;

namespace DevExpress.Xpf.Map;

public class LayerCollection : ObservableCollection<LayerBase> { }

[ContentProperty(nameof(Layers))]
public class MapControl : Control
{
    public static readonly DependencyProperty CenterPointProperty = DependencyProperty.Register(
        nameof(CenterPoint), typeof(CoordPoint), typeof(MapControl),
        new PropertyMetadata(new GeoPoint(0, 0), (d, _) => ((MapControl)d).OnViewportChanged()));

    public static readonly DependencyProperty ZoomLevelProperty = DependencyProperty.Register(
        nameof(ZoomLevel), typeof(double), typeof(MapControl),
        new PropertyMetadata(1.0, (d, _) => ((MapControl)d).OnViewportChanged()));

    public MapControl()
    {
        Layers = new LayerCollection();
        SizeChanged += (_, _) => OnViewportChanged();
    }

    public LayerCollection Layers { get; }

    public CoordPoint CenterPoint
    {
        get => (CoordPoint)GetValue(CenterPointProperty);
        set => SetValue(CenterPointProperty, value);
    }

    public double ZoomLevel
    {
        get => (double)GetValue(ZoomLevelProperty);
        set => SetValue(ZoomLevelProperty, value);
    }

    /// <summary>
    /// The coordinate under a point of the control: the center point sits in the middle of the control and the
    /// map is as many pixels wide as the first image layer's provider says for the zoom level (256 * 2^zoom without one).
    /// </summary>
    public CoordPoint ScreenPointToCoordPoint(Point screenPoint)
    {
        var provider = Layers.OfType<ImageLayer>().Select(l => l.DataProvider).FirstOrDefault(p => p != null);
        ProjectionBase projection = provider?.Projection ?? new SphericalMercatorProjection();
        Size mapSize = provider?.GetMapSizeInPixels(ZoomLevel) ?? new Size(256 * Math.Pow(2, ZoomLevel), 256 * Math.Pow(2, ZoomLevel));
        CoordPoint center = CenterPoint ?? new GeoPoint(0, 0);
        Point c = projection.GeoToMapUnit(new GeoPoint(center.GetY(), center.GetX()));
        var unit = new Point(
            c.X + (screenPoint.X - ActualWidth / 2) / mapSize.Width,
            c.Y + (screenPoint.Y - ActualHeight / 2) / mapSize.Height);
        return projection.MapUnitToGeo(unit);
    }

    /// <summary>Tells every layer the corners of the area now shown.</summary>
    private void OnViewportChanged()
    {
        if (Layers == null || Layers.Count == 0)
            return;
        var args = new ViewportChangedEventArgs(
            (GeoPoint)ScreenPointToCoordPoint(new Point(0, 0)),
            (GeoPoint)ScreenPointToCoordPoint(new Point(ActualWidth, ActualHeight)));
        foreach (var layer in Layers.ToList())
            layer.RaiseViewportChanged(args);
    }
}
