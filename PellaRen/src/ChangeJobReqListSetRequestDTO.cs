/*
 * Set request of HisMeterMaintenance items with an auto-approval flag, which is false unless set,
 * and cancel-request details.
 */
using EldaVio;

namespace PellaRen;

public class ChangeJobReqListSetRequestDTO : SetRequestBaseDTO<HisMeterMaintenance>
{
    public bool IsAutoApproval { get; set; }
    public JobCancelRequestInfo JobCancelRequestInfo { get; set; }
}
