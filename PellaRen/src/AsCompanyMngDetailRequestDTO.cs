using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Filter for terminals in a project; IsAllSearch set to true drops all other conditions.
/// </summary>
public class AsCompanyMngDetailRequestDTO : GetRequestBaseDTO
{

    /// <summary>
    /// 프로젝트 식별자
    /// </summary>
    public int ProjectId { get; set; }

    /// <summary>
    /// 단말기 상세 필터 조건 
    /// </summary>
    public FilterRmInstallInfo? FilterRmInstallInfo { get; set; }

    /// <summary>
    /// 전체 검색 여부   : True 인 경우 조건 없이 전체 검색
    /// </summary>
    public bool IsAllSearch { get; set; }
    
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
