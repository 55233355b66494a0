// Stand-in for DevExpress.Xpf.Map tile data providers: MapDependencyObject, MapDataProviderBase, MapTileSourceBase, TileImageRequestOptions.
using System.Windows;

namespace DevExpress.Xpf.Map;

public abstract class MapDependencyObject : Freezable
{
    protected override Freezable CreateInstanceCore() => CreateObject();

    /// <summary>A new instance of the same kind (used by Clone).</summary>
    protected virtual MapDependencyObject CreateObject() => (MapDependencyObject)Activator.CreateInstance(GetType());
}

public class TileImageRequestOptions
{
    public int ParallelRequestCount { get; set; }
    public int Timeout { get; set; }
    public int MaxAttemptsCount { get; set; }
}

/// <summary>Tiles of a map image: the whole image size and the tile size, and the address of each tile.</summary>
public abstract class MapTileSourceBase
{
    protected MapTileSourceBase(int imageWidth, int imageHeight, int tileWidth, int tileHeight)
    {
        ImageWidth = imageWidth;
        ImageHeight = imageHeight;
        TileWidth = tileWidth;
        TileHeight = tileHeight;
    }

    internal int ImageWidth { get; }
    internal int ImageHeight { get; }
    internal int TileWidth { get; }
    internal int TileHeight { get; }

    public abstract Uri GetTileByZoomLevel(int zoomLevel, long tilePositionX, long tilePositionY);
}

/// <summary>Gives an image layer its tiles, its projection and the map's size in pixels at a zoom level.</summary>
public abstract class MapDataProviderBase : MapDependencyObject
{
    public TileImageRequestOptions RequestOptions { get; set; } = new TileImageRequestOptions();

    internal MapTileSourceBase TileSource { get; private set; }

    public void SetTileSource(MapTileSourceBase tileSource) => TileSource = tileSource;

    public virtual ProjectionBase Projection => new SphericalMercatorProjection();

    public virtual Size GetMapSizeInPixels(double zoomLevel)
    {
        double side = Math.Pow(2, zoomLevel) * (TileSource?.TileWidth ?? 256);
        return new Size(side, side);
    }
}
