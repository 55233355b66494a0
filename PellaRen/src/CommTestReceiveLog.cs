using LanvoRix;

namespace PellaRen;

/// <summary>
/// Raw report entry from the test log, stamped with its base time and communication type.
/// </summary>
public class CommTestReceiveLog
{
    public DateTime BaseDateTime { get; set; }
    public CommunicationType CommunicationType { get; set; }
    /// <summary>
    /// Redis 의 log 컬렉션에서 가져온 리포트 데이터
    /// </summary>
    public string Data{ get; set; }  = null!;
}
