/*
 * Asks for direct metering registration info for one SuyPkMain.
 */
namespace PellaRen
{
    public class MobileGumchimManagementDirectMeteringRegistInfoRequestDTO
    {
        public string SuyPkMain { get; set; }
    }
}
