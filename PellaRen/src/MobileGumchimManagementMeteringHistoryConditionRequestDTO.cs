/*
 * Asks for metering history filter conditions for one MeterManId.
 */
namespace PellaRen
{
    public class MobileGumchimManagementMeteringHistoryConditionRequestDTO
    {
        public int MeterManId { get; set; }
    }
}
