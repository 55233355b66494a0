/*
 * Check result with a district flag and two strings that default to empty instead of null.
 */
namespace PellaRen
{
    public class AdministrativeDistrictCheckResponseDTO
    {
        public bool IsAdministrativeDistrict { get; set; } //읍면동 여부

        public string CoordinateAddress { get; set; } = string.Empty;

        public string AdministrativeDistrict { get; set; } = string.Empty;
    }
}
