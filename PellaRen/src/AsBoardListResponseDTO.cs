/*
 * List reply carrying AsBoardExtension rows plus six status and filter lists: company status
 * items, AS status items, company filter statuses, request reasons, process types and completion
 * periods.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class AsBoardListResponseDTO : GetResponseBaseDTO<AsBoardExtension>
{
    /// <summary>
    /// Every list starts as an empty sequence, so a caller can enumerate any of them without a null
    /// check unless one is explicitly set to null.
    /// </summary>
    public IEnumerable<ItemStatusInfo> CompanyStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> AsStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

    /// <summary>
    /// 회사별 Status 리스트
    /// </summary>    
    public IEnumerable<CompanyFilterStatusInfo> CompanyFilterStatusList { get; set; } = Enumerable.Empty<CompanyFilterStatusInfo>();

    /// <summary>
    /// 요청 사유
    /// </summary>
    public IEnumerable<FilterStatusInfo> ReplyReasonFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 처리 구분
    /// </summary>
    public IEnumerable<FilterStatusInfo> ReplyProcessFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 완료 기간
    /// </summary>
    public IEnumerable<FilterStatusInfo> CompletePeriodFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
