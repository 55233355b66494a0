using LanvoRix;
using Google.Protobuf;

namespace PellaRen;

/// <summary>
/// Registration data for one installed remote reading unit, with the display type check filled in
/// by the back end.
/// </summary>
public class RmUnitInstallRegistrationInfo
{
    /// <summary>
    /// 수용가고유번호
    /// </summary>
    public string SuyPkMain { get; set; }
    /// <summary>
    /// 현재설치된 무선원격검침유닛고유번호
    /// </summary>
    public string RmUnitKey { get; set; }
    /// <summary>
    /// AS 교체 전 무선원격검침유닛고유번호
    ///<para>AS 교체 작업일 경우만 값이 있음.</para>
    /// </summary>
    public string? BeforeRmUnitKey { get; set; }
    /// <summary>
    /// Back에서 리소스파일에서 작업오더에 해당하는 표시방식값을 가져옵니다.
    /// </summary>
    public DisplayType WorkDisplayType { get; set; }
    /// <summary>
    /// 원격검침유닛 설치 작업 으더.
    /// <para>Null 일수 없다.</para>
    /// </summary>
    public required string WorkOrder { get; set; }
    /// <summary>
    /// 원격검침유닛 설치 시점 당시 표시방식.
    /// </summary>
    public DisplayType InstallDisplayType { get; set; }
    /// <summary>
    /// Back에서 작업오더와 원격검침유닛의 표시방식이 일치하는지 비교후 오류값을 전달합니다.
    /// </summary>
    public MisMatchType DisplayTypeMisMatch { get; set; }
}
