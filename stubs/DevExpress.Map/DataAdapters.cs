// Stand-in for DevExpress.Xpf.Map data adapters: MapDataAdapterBase, MapItemStorage and KmlFileDataAdapter (reads KML placemarks into map items with System.Xml).
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using DevExpress.Map;

namespace DevExpress.Xpf.Map;

public class MapItemCollection : ObservableCollection<MapItem> { }

public abstract class MapDataAdapterBase : MapDependencyObject
{
    /// <summary>The items the layer shows.</summary>
    public abstract IEnumerable<MapItem> DisplayItems { get; }
}

public class MapItemStorage : MapDataAdapterBase
{
    public MapItemCollection Items { get; } = new MapItemCollection();

    public override IEnumerable<MapItem> DisplayItems => Items;
}

/// <summary>
/// Turns each KML Placemark into one map item: Point -> MapCustomElement (Content = the placemark's name),
/// LineString -> MapPolyline, Polygon -> MapPath (outer ring); in a MultiGeometry the first geometry is taken.
/// ExtendedData (SchemaData/SimpleData and Data/value) becomes the item's attributes.
/// </summary>
public class KmlFileDataAdapter : MapDataAdapterBase
{
    private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";
    private List<MapItem> items = new List<MapItem>();
    private Uri fileUri;

    public event EventHandler<ShapesLoadedEventArgs> ShapesLoaded;

    /// <summary>Setting it loads the file.</summary>
    public Uri FileUri
    {
        get => fileUri;
        set
        {
            fileUri = value;
            if (value != null)
                Load(XDocument.Load(value.IsFile ? value.LocalPath : value.AbsoluteUri));
        }
    }

    public override IEnumerable<MapItem> DisplayItems => items;

    public void LoadFromStream(Stream stream) => Load(XDocument.Load(stream));

    private void Load(XDocument doc)
    {
        XNamespace ns = doc.Root?.Name.Namespace ?? Kml;
        var loaded = new List<MapItem>();
        foreach (var placemark in doc.Descendants(ns + "Placemark"))
        {
            MapItem item = CreateItem(placemark, ns);
            if (item == null)
                continue;
            foreach (var simple in placemark.Descendants(ns + "SimpleData"))
                item.Attributes.Add(new MapItemAttribute { Name = (string)simple.Attribute("name"), Value = simple.Value });
            foreach (var data in placemark.Elements(ns + "ExtendedData").Elements(ns + "Data"))
                item.Attributes.Add(new MapItemAttribute { Name = (string)data.Attribute("name"), Value = (string)data.Element(ns + "value") });
            loaded.Add(item);
        }
        items = loaded;
        ShapesLoaded?.Invoke(this, new ShapesLoadedEventArgs(loaded));
    }

    private static MapItem CreateItem(XElement placemark, XNamespace ns)
    {
        var geometry = placemark.Descendants().FirstOrDefault(e => e.Name == ns + "Point" || e.Name == ns + "LineString" || e.Name == ns + "Polygon");
        if (geometry == null)
            return null;
        if (geometry.Name == ns + "Point")
        {
            return new MapCustomElement
            {
                Location = ParseCoordinates((string)geometry.Element(ns + "coordinates")).FirstOrDefault(),
                Content = (string)placemark.Element(ns + "name"),
            };
        }
        if (geometry.Name == ns + "LineString")
        {
            var line = new MapPolyline();
            foreach (var p in ParseCoordinates((string)geometry.Element(ns + "coordinates")))
                line.Points.Add(p);
            return line;
        }
        var path = new MapPath();
        var ring = geometry.Element(ns + "outerBoundaryIs")?.Element(ns + "LinearRing")?.Element(ns + "coordinates");
        foreach (var p in ParseCoordinates((string)ring))
            ((ISupportCoordPoints)path).Points.Add(p);
        return path;
    }

    /// <summary>KML "lon,lat[,alt]" tuples separated by white space.</summary>
    private static IEnumerable<CoordPoint> ParseCoordinates(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            yield break;
        foreach (var tuple in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = tuple.Split(',');
            if (parts.Length < 2)
                continue;
            yield return new GeoPoint(
                double.Parse(parts[1], CultureInfo.InvariantCulture),
                double.Parse(parts[0], CultureInfo.InvariantCulture));
        }
    }
}
