using LanvoRix;

namespace PellaRen;

/// <summary>
/// 장비 정보 테이블.
/// </summary>
[Table("WTIREF_DEVICE_INFO_TB")]
public class RefDeviceInfo : BaseDml
{
    /// <summary>
    /// 장비 ID
    /// </summary>
    [Column("DEVICE_ID")]
    public int DeviceId { get; set; } = 0;

    /// <summary>
    /// 광역 블록 ID
    /// </summary>
    [Column("BLOCK_ID")]
    public int BlockId { get; set; } = 0;

    /// <summary>
    /// 장비 유형
    /// </summary>
    [Column("DEVICE_TYPE")]
    public int DeviceType { get; set; } = 0;

    /// <summary>
    /// 장비명
    /// </summary>
    [Column("DEVICE_NAME")]
    public string DeviceName { get; set; } = null!;

    /// <summary>
    /// 장비 식별자. 장비 코드
    /// </summary>
    [Column("DEVICE_SERIAL_NO")]
    public string DeviceSerialNo { get; set; } = null!;

    /// <summary>
    /// 데이터 연동 유형
    /// </summary>
    [Column("DATA_LINKAGE_TYPE")]
    public int DataLinkageType { get; set; } = 0;

    /// <summary>
    /// 데이터 연동 정보
    /// </summary>
    [Column("DATA_LINKAGE_INFO")]
    public string DataLinkageInfo { get; set; } = null!;

    /// <summary>
    /// 장비 규격
    /// </summary>
    [Column("DEVICE_SPEC")]
    public string DeviceSpec { get; set; } = null!;

    /// <summary>
    /// 장비 하위 분류
    /// </summary>
    [Column("DEVICE_OPER_GRP")]
    public int DeviceOperGrp { get; set; } = 0;

    /// <summary>
    /// GIS 정보 x
    /// </summary>
    [Column("GIS_X")]
    public double? GisX { get; set; } = null;

    /// <summary>
    /// GIS 정보 y
    /// </summary>
    [Column("GIS_Y")]
    public double? GisY { get; set; } = null;

    /// <summary>
    /// 설치 우치 위도
    /// </summary>
    [Column("LOC_X1")]
    public double? LocX1 { get; set; } = null;

    /// <summary>
    /// 설치 경도
    /// </summary>
    [Column("LOC_Y1")]
    public double? LocY1 { get; set; } = null;

    /// <summary>
    /// 변경 우치 위도
    /// </summary>
    [Column("LOC_X2")]
    public double? LocX2 { get; set; } = null;

    /// <summary>
    /// 변경 경도
    /// </summary>
    [Column("LOC_Y2")]
    public double? LocY2 { get; set; } = null;

    /// <summary>
    /// 계량기 제조일자. 💡이력관리
    /// </summary>
    [Column("METER_BUILD_DATE")]
    public string? MeterBuildDate { get; set; } = null;

    /// <summary>
    /// 계량기 수명
    /// </summary>
    [Column("METER_LIFE_TIME")]
    public int MeterLifeTime { get; set; } = 0;

    /// <summary>
    /// 설치위치. 대체데이터 전달위함.
    /// </summary>
    [Column("LOCATION")]
    public string? Location { get; set; }

    /// <summary>
    /// [대체데이터 제공용] 용도
    /// </summary>
    [Column("USAGE")]
    public int? Usage { get; set; }

    /// <summary>
    /// [대체데이터 제공용] 구경
    /// </summary>
    [Column("MAINPIPE_DIP")]
    public int? MainpipeDip { get; set; }
}
