/*
 * Holds per-worker meter job counts and a display label, shown as UserId(UserName), or a fixed
 * shared-job text when no worker is set.
 */
using EldaVio;

namespace PellaRen;

public class MeterJobWorkerStatusInfo : BaseModel
{
    public UserInfo WorkerInfo { get; set; }
    public int InCompleteCnt { get; set; }
    public int InCompleteChangeCnt { get; set; }
    public int CompleteCnt { get; set; }

    public string DisplayUserInfo => WorkerInfo is null ? "공용작업(작업자 모두)" : WorkerInfo.UserId + "(" + WorkerInfo.UserName + ")";
}
