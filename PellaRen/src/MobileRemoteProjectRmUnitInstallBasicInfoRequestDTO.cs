/*
 * Request for RM unit install basic info, keyed by SuyPkMain.
 */
using FenteTro;

namespace PellaRen
{
    public class MobileRemoteProjectRmUnitInstallBasicInfoRequestDTO
    {
        public string SuyPkMain { get; set; }
    }
}
