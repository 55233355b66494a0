using DevExpress.Xpf.Map;
using LanvoRix;

namespace AlraVio;

/// <summary>
/// What NorveVio's map windows (GIS distribution analysis, location map) call on their map view model.
/// </summary>
public static class MapBaseViewModelNorveVio
{
    /// <summary>
    /// Switches the 2D base map between the normal and the satellite VWorld tiles: keeps the type in
    /// MapStyle, points MapUrl at that tile set and gives the image layer a new provider on it.
    /// </summary>
    public static void Map2DTypeChange(this MapBaseViewModel mapVM, MapType mapType)
    {
        mapVM.MapStyle = mapType;
        mapVM.MapUrl = ConstLibMap.kVWorldMaptileBaseUri + ConstLibMap.kVWorldApiKey
                       + (mapType == MapType.SATELLITE ? "/Satellite/{tileLevel}/{tileX}/{tileY}.jpeg" : "/Base/{tileLevel}/{tileX}/{tileY}.png");

        var provider = new QuarelixMapDataProvider();
        provider.SetTileSource(new QuarelixMapTileSource { UrlTemplate = mapVM.MapUrl });
        mapVM.MainImageLayerDataPrivider = provider;
    }
}
