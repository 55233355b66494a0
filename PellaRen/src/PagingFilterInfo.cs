using LanvoRix;

namespace PellaRen;

/// <summary>
/// 필터 총건수 조회 모델
/// </summary>
public class PagingFilterInfo : BaseModel
{
    /// <summary>
    /// Holds only a filtered total count. It defaults to 0, so it reads 0 when no count has been
    /// filled in.
    /// </summary>
    [Column("FILTER_CNT")] public int FilterCnt { get; set; } = 0;
}
