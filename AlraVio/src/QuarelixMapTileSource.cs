/*
 * Builds a tile URL for each zoom level and tile position by filling placeholders in UrlTemplate,
 * over a 256-pixel grid sized for zoom 19. Zoom levels below 6 return null, so no tile is
 * requested. In non-TMS mode, levels above 19 also return null. Note that {tileX} receives the row
 * and {tileY} the column. In TMS mode the row is flipped and the result is then passed through
 * string.Format. Because of that, any leftover braces in the template must be valid format items
 * or Format throws.
 */
using DevExpress.Xpf.Map;
using System;

namespace AlraVio
{
    public class QuarelixMapTileSource : MapTileSourceBase
    {
        /// <summary>
        /// 2^19 × 256 = 134,217,728 pixels per side, which still fits in an int.
        /// </summary>
        static readonly int imageWidth = ((int)Math.Pow(2.0, 19.0)) * 256;
        static readonly int imageHeight = ((int)Math.Pow(2.0, 19.0)) * 256;

        const int minZoomLevel = 6;
        const int maxZoomLevel = 19;
        const int tileWidth = 256;
        const int tileHeight = 256;

        public string UrlTemplate { get; set; } = @"https://api.vworld.kr/req/wmts/1.0.0/YOUR_VWORLD_API_KEY/Base/{tileLevel}/{tileX}/{tileY}.png";

        public QuarelixMapTileSource() : base(imageWidth, imageHeight, tileWidth, tileHeight)
        {
        }
        /// <summary>
        /// isTms defaults to true here, while the parameterless constructor leaves IsTMS false.
        /// </summary>
        public QuarelixMapTileSource(string layerName, bool isTms = true) : base(imageWidth, imageHeight, tileWidth, tileHeight)
        {
            this.LayerName = layerName;
            this.IsTMS = isTms;
        }

        public bool IsTMS { get; set; }
        public string LayerName { get; set; }

        public override Uri GetTileByZoomLevel(int zoomLevel, long tilePositionX, long tilePositionY)
        {
            if (zoomLevel < minZoomLevel)
                return null;

            string url = UrlTemplate;

            if (IsTMS)
            {
                //URL 다음과 같은 형식을 사용하여 (tms - 왼쪽 아래에서 시작하여 Y축이 위쪽을 향함).
                int timg = (int)Math.Pow(2, zoomLevel);
                // In TMS mode the Y axis is flipped, tmsY = 2^z - y - 1. For example, at z = 3 and
                // y = 0 this gives 7. The template may use positional placeholders {0} to {3};
                // named ones such as {tileLevel} are replaced before string.Format runs.
                long tmsY = timg - tilePositionY - 1;
                // For example, at z = 3 with x = 2 and y = 0, {tileX} becomes 7 and {tileY}
                // becomes 2.
                url = url.Replace("{tileX}", tmsY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                url = url.Replace("{tileY}", tilePositionX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                url = url.Replace("{tileLevel}", zoomLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
                url = string.Format(url, LayerName, zoomLevel, tilePositionX, tmsY);
            }
            else
            {
                // The upper zoom bound is checked only on this branch.
                if (zoomLevel > maxZoomLevel)
                    return null;

                // The row goes into {tileX} and the column into {tileY}. For example, zoom 10, x =
                // 5, y = 9 yields .../10/9/5.png with the default template.
                url = url.Replace("{tileX}", tilePositionY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                url = url.Replace("{tileY}", tilePositionX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                url = url.Replace("{tileLevel}", zoomLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            return new Uri(url);
        }
    }
}
