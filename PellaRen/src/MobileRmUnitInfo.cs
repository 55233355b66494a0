using LanvoRix;

namespace PellaRen;

/// <summary>
/// RTU 정보 객체
/// </summary>
public class MobileRmUnitInfo
{
    /// <summary>
    /// RTU KEY
    /// </summary>
    public string RmUnitKey { get; set; }

    /// <summary>
    /// 사업 명 (업체관리 project의 PROJECT_NM 값)
    /// </summary>
    public string ProjectName { get; set; }

    /// <summary>
    /// 작업 지시서
    /// </summary>
    public string WorkOrder { get; set; }

    /// <summary>
    /// 사업 업체 명(업체관리 place_project_company_map의 업체 명)
    /// </summary>
    public string ProjectCompanyName { get; set; }

    /// <summary>
    /// 사업 업체 구분 (업체 관리 project_company_mapped의 구분) 
    /// </summary>
    public DisplayType ProjectDisplayType { get; set; }

    /// <summary>
    /// 설치 시공 업체명
    /// </summary>
    public string InstallCompanyName { get; set; }

    /// <summary>
    /// 설치 시공 업체 구분
    /// </summary>
    public DisplayType InstallDisplayType { get; set; }

    /// <summary>
    /// 업체 ID
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// 인증 번호
    /// </summary>
    public string? AffiliationAuthenticationCode { get; set; }

    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName { get; set; }

    /// <summary>
    /// ISP 통신사
    /// </summary>
    public IspCommType IspCommType { get; set; }

    /// <summary>
    /// 프로토콜
    /// </summary>
    public ProtocolType ProtocolType { get; set; }

    /// <summary>
    /// RTU의 칩 시리얼 번호
    /// </summary>
    public string SerialNo { get; set; }

    /// <summary>
    /// RTU의 모듈 uuid 혹은 imei (WIP-G500 & NB/LTE Only)
    /// </summary>
    public string ImeiUuid { get; set; }

    /// <summary>
    /// 장비 로거 정보 KEY
    /// </summary>
    public string DeviceLoggerKey { get; set; }

    /// <summary>
    /// RTU의 CTN (WIP-G500 & NB/LTE Only)
    /// </summary>
    public string Ctn { get; set; }

    /// <summary>
    /// A/S업체 ID (설치 업체와 연결하는 key 값 : ) 
    /// </summary>
    public int AsCompanyId { get; set; }

    /// <summary>
    /// A/S업체명(업체관리 place_project_company_map의 업체 명 -> 설치 업체) 
    /// </summary>
    public string AsCompanyName { get; set; }

    /// <summary>
    /// A/S사원명(업무 담당자)
    /// </summary>
    public string AsWorkerName { get; set; }

    /// <summary>
    /// A/S사원 연락처
    /// </summary>
    public string AsWorkerPhone { get; set; }
    
    
    /// <summary>
    /// 하수 RTU 관련(유입/방류) :처리장 조경시설 구분(원시/기계여과수/여과수/처리수/1/2/3/4 (전환)
    /// </summary>
    public string MngNoteIndex { get; set; }

    /// <summary>
    /// 하수 RTU 관련(유입/방류) : 조경시설명 (전환)
    /// </summary>
    public string MngNote { get; set; }
}
