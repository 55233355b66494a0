using System.Collections.Generic;
using DorleZo;

namespace AlraVio
{
    public static class MapLayerLegendTypeUtil
    {
        /// <summary>
        /// The legend types a map set up with the given legend type shows: that type alone
        /// (MapLayerLegendType is no flag set).
        /// </summary>
        public static HashSet<MapLayerLegendType> GetMapLayerLegendTypes(MapLayerLegendType type)
        {
            return new HashSet<MapLayerLegendType> { type };
        }
    }
}
