using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen;

/// <summary>
/// One cancellation export batch. Its rows and file link back through CancelExportKey, and RowCount
/// starts at zero.
/// </summary>
[Table("WTIRM_UNIT_CANCEL_EXPORT_INFO_TB")]
public class RmUnitCancelExportInfo: BaseDml
{
    /// <summary>
    /// 해지 엑셀 다운로드 ID
    /// </summary>
    [Column("CANCEL_EXPORT_ID")]
    public int CancelExportId { get; set; } = 0;
    
    /// <summary>
    /// 해지 엑셀 다운로드 키
    /// </summary>
    [Column("CANCEL_EXPORT_KEY")]
    public string CancelExportKey { get; set; } = null!;
    
    /// <summary>
    /// 통신사 유형
    /// </summary>
    [Column("ISP_TYPE")]
    public IspType IspType { get; set; }

    /// <summary>
    /// 통신망 유형
    /// </summary>
    [Column("COMM_TYPE")]
    public CommType CommType { get; set; }

    /// <summary>
    /// 건수
    /// </summary>
    [Column("ROW_COUNT")]
    public int RowCount { get; set; } = 0;

    /// <summary>
    /// 내용
    /// </summary>
    [Column("MEMO")]
    public string? Memo { get; set; } = null;
    
    /// <summary>
    /// Combined carrier and network view. It has no Column attribute; only IspType and CommType are
    /// stored.
    /// </summary>
    public IspCommType IspCommType
    {
        // Always computed from the two stored enums, so it never drifts from them.
        get => EnumCastUtil.ToIspCommType(IspType, CommType);
        set
        {
            // The setter splits the combined value back into both stored fields, so assigning here
            // overwrites IspType and CommType together.
            var (isp, comm) = EnumCastUtil.ToIspAndCommType(value);
            IspType = isp;
            CommType = comm;
        }
    }
}
