namespace PellaRen;

/// <summary>
/// Closure and smart meter state of a customer, used for the abnormal communication summary.
/// </summary>
public class CommunicationAbnormalState
{
    public SuyonggaInfo SuyonggaInfo { get; set; } = null!;
    /// <summary>
    /// 조정코드 clo_id
    /// </summary>
    public string JoJungCode { get; set; } = null!;
    /// <summary>
    /// sky_ins_mnt test 여부
    /// </summary>
    public bool isClosure { get; set; }
    /// <summary>
    /// 현재 장착된 계량기의 모델명
    /// </summary>
    public string MeterType { get; set; } = null!;
    /// <summary>
    /// sky_ins_mnt 만 true 로 검색
    /// </summary>
    public bool isSmartMeter { get; set; }
    /// <summary>
    /// 휴폐업 구분일시
    /// </summary>
    public string ChangeDateTime { get; set; } = null!;
}
