/*
 * Extends the DevExpress KML adapter so that, after shapes load, it restyles them and attaches
 * attribute data. When the adapter has no FileUri, the handler only recolors paths. Otherwise
 * GetPropertyData rereads the same KML file and yields one key/value dictionary per Placemark. The
 * handler pairs each dictionary with the shape at the same position in e.Shapes, replaces that
 * shape's attributes with it, hides all but the first shape on a first load, styles paths and
 * polylines, and indexes custom elements by their Content in AttributeInfoItemsDict. Any exception
 * inside the handler is logged and the remaining shapes are left unprocessed.
 */
using LanvoRix;
using DorleZo;
using DevExpress.Xpf.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace AlraVio
{
    public class QuarelixMapKmlDataAdapter : KmlFileDataAdapter
    {
        public QuarelixMapKmlDataAdapter() : base()
        {
            // The handler is subscribed in the constructor, so it runs after every load this
            // adapter performs.
            this.ShapesLoaded += QuarelixMapKmlDataAdapter_ShapesLoaded;
        }

        public bool IsTransparencyBackground { get; set; }
        public bool IsFirstLoad { get; set; }

        /// <summary>
        /// Maps a custom element's Content to its map item. The dictionary is cleared and rebuilt
        /// on each file-backed load. If two elements have equal Content, Add throws, and the outer
        /// catch stops processing of the remaining shapes.
        /// </summary>
        Dictionary<object, MapItem> _attributeInfoItemsDict = new Dictionary<object, MapItem>();
        public Dictionary<object, MapItem> AttributeInfoItemsDict
        {
            get { return _attributeInfoItemsDict; }
            set { _attributeInfoItemsDict = value; }
        }

        void QuarelixMapKmlDataAdapter_ShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            try
            {
                if (((KmlFileDataAdapter)sender).FileUri == null)
                {
                    // The loop variable is typed MapPath, so any shape of another type throws an
                    // invalid cast here, and that exception is logged by the catch below.
                    foreach (MapPath mp in e.Shapes)
                    {
                        // The exact type comparison leaves subclasses of MapPath out. The alpha
                        // value of 0 makes the selected and highlight fills fully transparent,
                        // while the normal fill stays red.
                        if (mp.GetType() == typeof(MapPath) && IsTransparencyBackground)
                        {
                            mp.SelectedFill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0xC4, 0x4C, 0x57));
                            mp.HighlightFill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0xC4, 0x4C, 0x57));
                            mp.Fill = System.Windows.Media.Brushes.Red;
                        }
                    }
                }
                else
                {
                    // GetPropertyData is an iterator, so the file is loaded only when the foreach
                    // below starts. Pairing goes by position: the n-th Placemark must match
                    // e.Shapes[n]. If there are more Placemarks than shapes, the indexer throws.
                    IEnumerable<Dictionary<string, string>> ss = GetPropertyData((KmlFileDataAdapter)sender);
                    int index = 0;

                    AttributeInfoItemsDict.Clear();
                    foreach (Dictionary<string, string> item in ss)
                    {
                        MapItem mapItem = e.Shapes[index];
                        // On a first load only the shape at index 0 stays visible. Every later
                        // shape is hidden and its tooltip is blanked.
                        if (IsFirstLoad && index > 0)
                        {
                            mapItem.Visible = false;
                            mapItem.ToolTipPattern = "";
                        }

                        if (mapItem.GetType() == typeof(MapPath) && IsTransparencyBackground)
                        {
                            MapPath mp = mapItem as MapPath;
                            if (mp != null)
                            {
                                mp.SelectedFill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0xC4, 0x4C, 0x57));
                                mp.HighlightFill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0xC4, 0x4C, 0x57));
                                mp.Fill = System.Windows.Media.Brushes.Red;
                            }
                        }
                        else if (mapItem.GetType() == typeof(MapPolyline))
                        {
                            MapPolyline mp = mapItem as MapPolyline;
                            if (mp != null)
                            {
                                mp.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0xC4, 0x4C, 0x57));
                                mp.Stroke = System.Windows.Media.Brushes.Red;
                                mp.StrokeStyle = new StrokeStyle { Thickness = 3 };
                            }
                        }

                        if (e.Shapes[index].GetType() == typeof(MapCustomElement))
                        {
                            AttributeInfoItemsDict.Add(((MapCustomElement)mapItem).Content, mapItem);
                        }

                        // Old attributes are dropped. The new ones follow the dictionary's
                        // enumeration order, with "coordinates" last when present.
                        mapItem.Attributes.Clear();
                        for (int i = 0; i < item.Keys.Count; i++)
                        {
                            mapItem.Attributes.Add(new MapItemAttribute
                            {
                                Name = item.Keys.ElementAt(i),
                                Value = item[item.Keys.ElementAt(i)]
                            });
                        }

                        index++;
                    }
                }
            }
            catch(Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Walks kml/Document/Folder/Placemark in the KML 2.2 namespace. For each Placemark it
        /// collects SimpleData name/value pairs and then adds a "coordinates" entry from a
        /// LineString, a Polygon's outer ring or a Point. The null-forgiving chains throw when a
        /// level is missing. A second "coordinates" value, or a repeated SimpleData name, makes Add
        /// throw ArgumentException.
        /// </summary>
        private IEnumerable<Dictionary<string, string>> GetPropertyData(KmlFileDataAdapter adapter)
        {
            XDocument doc = XDocument.Load(adapter.FileUri.AbsoluteUri);
            if (doc != null)
            {
                XNamespace ns = XNamespace.Get("http://www.opengis.net/kml/2.2");

                IEnumerable<XElement> placemarkXElements = doc.Element(ns + "kml")!.Element(ns + "Document")!.Element(ns + "Folder")!.
                    Elements(ns + "Placemark");

                foreach (var placemark in placemarkXElements)
                {
                    var xelements = placemark.Element(ns + "ExtendedData")!.Element(ns + "SchemaData")!.Elements(ns + "SimpleData");
                    Dictionary<string, string> attributesInfo = new Dictionary<string, string>();
                    foreach (var extenDataxelement in xelements)
                    {
                        attributesInfo.Add(extenDataxelement.Attribute("name")!.Value, extenDataxelement.Value);
                    }

                    XElement? line = placemark.Element(ns + "LineString");
                    if (line != null)
                    {
                        IEnumerable<XElement> coordinates = line.Elements(ns + "coordinates");

                        foreach (var coor in coordinates)
                        {
                            attributesInfo.Add("coordinates", coor.Value);
                        }
                    }

                    XElement? polygon = placemark.Element(ns + "Polygon");
                    if (polygon != null)
                    {
                        XElement coordinates = polygon.Element(ns + "outerBoundaryIs")!.Element(ns + "LinearRing")!.Element(ns + "coordinates");
                        attributesInfo.Add("coordinates", coordinates.Value);
                    }

                    XElement? point = placemark.Element(ns + "Point");
                    if (point != null)
                    {
                        XElement coordinates = point.Element(ns + "coordinates");
                        attributesInfo.Add("coordinates", coordinates.Value);
                    }

                    // Yields one dictionary per Placemark, in document order.
                    yield return attributesInfo;
                }
            }
        }
    }
}
