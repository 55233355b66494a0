/*
 * A DevExpress map data provider that pairs a QuarelixMapTileSource with a spherical Mercator
 * projection and a 256-pixel tile grid. The parameterless constructor builds a default tile
 * source. Instances made through CreateObject get a fresh default source, not the one passed to
 * the other constructor.
 */
using DevExpress.Xpf.Map;
using System;


namespace AlraVio
{
    public class QuarelixMapDataProvider : MapDataProviderBase
    {
        public QuarelixMapDataProvider() : this(new QuarelixMapTileSource())
        {
        }

        public QuarelixMapDataProvider(QuarelixMapTileSource mapTileSource)
            : base()
        {
            // The provider allows up to 5 tile requests at once and tries each one at most 3
            // times.
            base.RequestOptions = new TileImageRequestOptions
            {
                ParallelRequestCount = 5,
                Timeout = 1,
                MaxAttemptsCount = 3
            };
            base.SetTileSource(mapTileSource);
        }

        public override ProjectionBase Projection
        {
            get
            {
                return new SphericalMercatorProjection();
            }
        }

        protected override MapDependencyObject CreateObject()
        {
            return new QuarelixMapDataProvider();
        }

        public override System.Windows.Size GetMapSizeInPixels(double zoomLevel)
        {
            // The world is a square of 256-pixel tiles, 2^zoom on each side. For example, at zoom
            // 2 this gives 4 × 256 = 1024 pixels per side.
            return new System.Windows.Size(Math.Pow(2, zoomLevel) * 256d, Math.Pow(2, zoomLevel) * 256d);
        }
    }
}
