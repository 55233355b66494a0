/*
 * Request for RM unit install AS info, keyed by AsBoardKey.
 */
using FenteTro;

namespace PellaRen
{
    public class MobileRemoteProjectRmUnitInstallAsInfoRequestDTO
    {
        public string AsBoardKey { get; set; }
    }
}
