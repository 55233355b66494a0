/*
 * Response for an AS board detail: the board plus its info list, which starts as an empty List.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardDetailResponseDTO
    {
        public MobileAsBoard AsBoard { get; set; }

        public List<MobileAsBoardInfo> AsBoardInfoList { get; set; } = new List<MobileAsBoardInfo>();
    }
}
