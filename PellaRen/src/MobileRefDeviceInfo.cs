using LanvoRix;

namespace PellaRen;

/// <summary>
/// 지진 감지기 정보
/// 
/// _수용가 정보 안에 들어감_
/// </summary>
[Table("WTIREF_DEVICE_INFO_TB")]
public class MobileRefDeviceInfo
{
    /// <summary>
    /// Device ID
    /// (RM- TAB7 ID + 수용가 PK [수용가 CD + ON / OFF(08) + SEQ(4)]
    /// </summary>
    [Column("DEVICE_ID")]
    public int DeviceId { get; set; }

    /// <summary>
    /// Device Type(1: 지진 감지기 전용)
    /// </summary>
    [Column("DEVICE_TYPE")]
    public int DeviceType { get; set; }

    /// <summary>
    /// Device 명
    /// </summary>
    [Column("DEVICE_NAME")]
    public string DeviceName { get; set; }

    /// <summary>
    /// Gis X
    /// </summary>
    [Column("GIS_X")]
    public double? GisX { get; set; }

    /// <summary>
    /// Gis Y
    /// </summary>
    [Column("GIS_Y")]
    public double? GisY { get; set; }

    /// <summary>
    /// 지진 감지기 이력 리스트(분 사이클)
    /// </summary>
    public List<HisMinuteRefReportWtl> HisMinuteRefReportWtlList { get; set; } = [];
}
