/*
 * Request for one AS board's detail, keyed by SuyPkMain and AsBoardKey.
 */
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardDetailRequestDTO : GetRequestBaseDTO
    {
        public string SuyPkMain { get; set; }

        public string AsBoardKey { get; set; }
    }
}
