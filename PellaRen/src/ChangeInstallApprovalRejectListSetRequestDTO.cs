/*
 * Carries a change-install approval or rejection: the base request's HisRmMaintenance items, the
 * target ReqTaskStatus and an approval note.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ChangeInstallApprovalRejectListSetRequestDTO : SetRequestBaseDTO<HisRmMaintenance>
    {
        public ReqTaskStatus ReqTaskStatus { get; set; }
        public string ApprovalNote { get; set; }
    }
}
