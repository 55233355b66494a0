/*
 * Request for RM unit install cancel details, keyed by RmUnitKey.
 */
namespace PellaRen
{
    public class MobileRmUnitInstallCancelRequestDTO
    {
        public string RmUnitKey { get; set; }
    }
}
