using LanvoRix;

namespace PellaRen;

/// <summary>
/// Outcome of a unit test, with a short message for the screen and the full message alongside.
/// </summary>
public class RmUnitTestResultDetail
{
    /// <summary>
    /// Result code; the two messages below describe it in text.
    /// </summary>
    public RmUnitTestResult RmUnitTestResult { get; set; }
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
