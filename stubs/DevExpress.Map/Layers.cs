// Stand-in for DevExpress.Xpf.Map layers (LayerBase, VectorLayer, ImageLayer) and ShapeTitleOptions: each layer holds its data and settings; nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Map;

public enum VisibilityMode
{
    Visible,
}

public class ShapeTitleOptions
{
    public string Pattern { get; set; }
    public VisibilityMode VisibilityMode { get; set; }
    public DataTemplate Template { get; set; }
}

public abstract class LayerBase : Control
{
    /// <summary>Raised when the map's center, zoom or size changes.</summary>
    public event EventHandler<ViewportChangedEventArgs> ViewportChanged;

    internal void RaiseViewportChanged(ViewportChangedEventArgs e) => ViewportChanged?.Invoke(this, e);
}

public class ImageLayer : LayerBase
{
    public MapDataProviderBase DataProvider { get; set; }
}

public class VectorLayer : LayerBase
{
    public VectorLayer()
    {
        SelectedItems = new ObservableCollection<object>();
        SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
    }

    public string Title { get; set; }
    public MapDataAdapterBase Data { get; set; }
    public bool EnableSelection { get; set; } = true;
    public bool EnableHighlighting { get; set; } = true;
    public bool ToolTipEnabled { get; set; }
    public string ToolTipPattern { get; set; }
    public DataTemplate ToolTipContentTemplate { get; set; }
    public ShapeTitleOptions ShapeTitleOptions { get; set; }

    public ObservableCollection<object> SelectedItems { get; }

    /// <summary>Raised when SelectedItems changes, with the items now selected.</summary>
    public event EventHandler<MapItemSelectionChangedEventArgs> SelectionChanged;

    private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        => SelectionChanged?.Invoke(this, new MapItemSelectionChangedEventArgs(SelectedItems.ToList()));
}
