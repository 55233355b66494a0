using LanvoRix;

namespace PellaRen;

/// <summary>
/// 해지 엑셀 다운로드 정보
/// </summary>
public class RmUnitCancelExportInfoExtension : RmUnitCancelExportInfo
{
    /// <summary>
    /// 다운로드 파일 정보
    /// </summary>
    public RmUnitCancelExportFile? RmUnitCancelExportFile { get; set; }
    
    /// <summary>
    /// 원격검침 해지 나운로드 Row 정보
    /// </summary>
    public List<RmUnitCancelExportRowInfo> RmUnitCancelExportRowInfoList { get; set; } = new();
}
