using LanvoRix;

namespace PellaRen;

/// <summary>
/// 미터 정보 (0.설치완료 후)
/// </summary>
public class MobileRmUnitInformation
{
    /// <summary>
    /// RTU KEY
    /// </summary>
    public string RmUnitKey { get; set; }
    /// <summary>
    /// 설치 업체
    /// </summary>
    public string CompanyName { get; set; }
    /// <summary>
    /// 미터 상태
    /// </summary>
    public AssetStatus AssetStatus { get; set; }
    /// <summary>
    /// 수용가 현장상태 구분
    /// </summary>
    public DisplayType DisplayType { get; set; }
    /// <summary>
    /// ISP 통신사
    /// </summary>
    public IspCommType IspCommType { get; set; }
    /// <summary>
    /// 시리얼
    /// </summary>
    public string SerialNo { get; set; }

    /// <summary>
    /// IMEI 정보 (HW:LDB, LTE : 모듈 UUID, NB : IMEI)
    /// </summary>
    public string ImeiUuid { get; set; }
}
