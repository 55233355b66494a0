/*
 * Response holding RM unit work history for the map, empty by default.
 */
namespace PellaRen
{
    public class MobileRmUnitWorkHistoryGisResponseDTO
    {
        public IEnumerable<MobileRmUnitWorkHistory> MobileRmUnitWorkHistoryList { get; set; } = Enumerable.Empty<MobileRmUnitWorkHistory>();
    }
}
