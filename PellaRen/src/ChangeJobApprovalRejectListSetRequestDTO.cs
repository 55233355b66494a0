/*
 * Set request of HisMeterMaintenance items that also carries a ReqTaskStatus and an approval note.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ChangeJobApprovalRejectListSetRequestDTO : SetRequestBaseDTO<HisMeterMaintenance>
{
    public ReqTaskStatus ReqTaskStatus { get; set; }
    public string ApprovalNote { get; set; }
}
