namespace PellaRen;

/// <summary>
/// Raw counts per build status, plus totals for the day, with no percentages.
/// </summary>
public class BuildStatusCountInfo
{
    // 모바일이 진행중인 일꺼번호 포함 등록계
    public int RegistCnt { get; set; }
    // 교체대기
    public int ReplaceReadyCnt { get; set; }
    // 설치예정
    public int InstallPossibleCnt { get; set; }
    // 설치보류
    public int InstallHoldCnt { get; set; }
    // 설치완료
    public int InstalledCnt { get; set; }
    // 검사중
    public int CheckingCnt { get; set; }
    // 제외
    public int ExcludeProjectCnt { get; set; }
    // 해당일 올라온 수량
    public int HeadCnt { get; set; }
    // 당일 배정계
    public int DayHeadCnt { get; set; }
    // 당일 설치완료계
    public int DayInstalledCnt { get; set; }
}
