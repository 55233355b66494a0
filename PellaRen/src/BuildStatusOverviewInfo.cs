/*
 * Groups registration and reserved-unit counts with six per-status entries. The constructor
 * creates each entry with its BuildStatus already fixed, so callers only fill in counts, for
 * example through SetCnt.
 */
using LanvoRix;

namespace PellaRen;

public class BuildStatusOverviewInfo
{
    /// <summary>
    /// All six status entries are non-null after construction. An entry replaced through its setter
    /// carries whatever BuildStatus the new object has, so the preset value is lost unless the
    /// caller sets it again.
    /// </summary>
    public BuildStatusOverviewInfo()
    {
        ReplaceReady = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.교체대기
        };
        // InstallPossible is tied to the 설치가능 status.
        InstallPossible = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.설치가능
        };
        InstallHold = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.설치보류
        };
        Installed = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.설치완료
        };
        // Checking is tied to the AS점검 status.
        Checking = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.AS점검
        };
        ExcludeProject = new BuildStatusInfo()
        {
            BuildStatus = BuildStatus.사업제외
        };
    }

    // 모바일이 진행중인 일꺼번호 포함 등록계
    public int RegistCnt { get; set; }
    // 예약된 무선원격검침유닛 갯수(단순 설치 예약 갯수)
    public int ReservedRmUnitCount { get; set; }
    // 교체대기
    public BuildStatusInfo ReplaceReady { get; set; }
    // 설치예정
    public BuildStatusInfo InstallPossible { get; set; }
    // 설치보류
    public BuildStatusInfo InstallHold { get; set; }
    // 설치완료
    public BuildStatusInfo Installed { get; set; }
    // 검사중
    public BuildStatusInfo Checking { get; set; }
    // 제외
    public BuildStatusInfo ExcludeProject { get; set; }
}
