/*
 * Holds the X and Y GIS coordinates sent as the point for an administrative district check.
 */
namespace PellaRen
{
    public class AdministrativeDistrictCheckRequestDTO
    {
        public double GisX { get; set; }
        public double GisY { get; set; }
    }
}
