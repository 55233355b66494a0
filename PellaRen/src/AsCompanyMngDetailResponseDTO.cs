using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Matching terminals come back as TargetInfo rows with the same filter lists as the request.
/// </summary>
public class AsCompanyMngDetailResponseDTO : GetResponseBaseDTO<TargetInfo>
{

    /// <summary>
    /// 조정 상태 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> JoJungStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    /// <summary>
    /// 계량기 상태 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 단말기 통신 구분 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> IspCommTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();  

    /// <summary>
    /// 단말기 사용 구분 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> RmUnitTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 시공 계약사 필터 리스트
    /// </summary>
    public IEnumerable<FilterStatusInfo> ConsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// 장비 제조사 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> ManuCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    /// <summary>
    /// AS 담당업체 필터 리스트 
    /// </summary>
    public IEnumerable<FilterStatusInfo> AsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();


}
