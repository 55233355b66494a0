namespace PellaRen;

/// <summary>
/// 모바일 사용자 정보 Class
/// </summary>
public class MobileUserBasicInfo
{
    /// <summary>
    /// 사용자 시퀀스
    /// </summary>
    public int UserSeqId { get; set; }

    /// <summary>
    /// 사용자 ID
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// 사용자명
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 전화번호
    /// </summary>
    public string PhoneNo { get; set; }
}
