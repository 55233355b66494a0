/*
 * Sets GIS coordinates and two address lines for one meter unit keyed by MeterUnitKey; coordinates
 * are 0 when unset.
 */
namespace PellaRen
{
    public class MeterUnitGisInfoSetRequestDTO
    {
        public string MeterUnitKey { get; set; }
        public double GisX { get; set; }
        public double GisY { get; set; }
        public string SuyAddr1 { get; set; }
        public string SuyAddr2 { get; set; }
    }
}
