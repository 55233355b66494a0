using LanvoRix;

namespace PellaRen;

/// <summary>
/// 모바일 대상 정보
/// </summary>
public class MobileTargetInfo : BaseModel
{
    /// <summary>
    /// 주 수용가키
    /// </summary>
    public string SuyPkMain { get; set; } // Key 1(전, 임시에서 사용하는 기본키)

    /// <summary>
    /// 수용가키 Full
    /// </summary>
    public string SuyPkFull { get; set; } // Key 2

    /// <summary>
    /// 수용가명
    /// </summary>
    public string SuyName { get; set; }

    /// <summary>
    /// 설치위치(교체 전) - 도로명
    /// </summary>
    public string SuyAddr1 { get; set; }

    /// <summary>
    /// 설치위치(교체 전) - 지번
    /// </summary>
    public string SuyAddr2 { get; set; }

    /// <summary>
    /// 설치위치(교체 전) - 동호수 정보
    /// </summary>
    public string SuyAddrDetail { get; set; }

    /// <summary>
    /// 설치위치(기존, 전)
    /// </summary>
    public string OriginMeterAddr1 { get; set; }
    
    /// <summary>
    /// 설치위치(기존, 전)
    /// </summary>
    public string OriginMeterAddr2 { get; set; }

    /// <summary>
    /// 설치위치(신규, 후)
    /// </summary>
    public string MeterAddr1 { get; set; }
    
    /// <summary>
    /// 설치위치(신규, 후)
    /// </summary>
    public string MeterAddr2 { get; set; }

    /// <summary>
    /// GisX
    /// </summary>
    public double GisX { get; set; }

    /// <summary>
    /// GisY
    /// </summary>
    public double GisY { get; set; }

    /// <summary>
    /// 계량기 시리얼번호
    /// </summary>
    public string MeterSn { get; set; }

    /// <summary>
    /// 계량기 구경
    /// </summary>
    public int MeterGuNo { get; set; }

    /// <summary>
    /// 설치일자
    /// </summary>
    public string InstallDt { get; set; }

    /// <summary>
    /// 설치경과일자
    /// </summary>
    public int InstallPassDay { get; set; }

    /// <summary>
    /// 차관 현황
    /// </summary>
    public BuildStatus BuildStatus { get; set; }
}
