using LanvoRix;

namespace PellaRen;

/// <summary>
/// 통신사 - 통신방식 매핑
/// </summary>
public class CompanyIspCommType
{
    /// <summary>
    /// SEQ_TB_SC_COMPANY (업체 시퀀스, 원격검침 PK)
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// 통신방식리스트
    /// </summary>
    public List<IspCommType>? IspCommType { get; set; }
}
