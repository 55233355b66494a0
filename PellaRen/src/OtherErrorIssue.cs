namespace PellaRen;

/// <summary>
/// Error detail for cases that fall outside the two named reasons of a search error.
/// </summary>
public class OtherErrorIssue
{
    /// <summary>
    /// True when this reason applies; the two messages are then meant to be shown.
    /// </summary>
    public bool HasIssue { get; set; }
    /// <summary>
    /// 제한된 문구가 출력되므로 Front 에서는 이 정보씁니다.
    /// </summary>
    public string? SummaryMessage { get; set; }
    /// <summary>
    /// 신규설치에 대해 화면상 요약된 문구로 출력되나,
    /// 의심 등에 대해서는 줄일 수 없어서 특정 문구에 대해 20자 수준.
    /// 그래서 우선은 상세 문구를 그대로 출력
    /// </summary>
    public string? DetailedMessage { get; set; }
}
