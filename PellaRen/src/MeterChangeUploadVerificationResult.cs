namespace PellaRen;

/// <summary>
/// Counts from checking an uploaded meter-change file, with one counter for each outcome. Nothing
/// here ties the counts to a total.
/// </summary>
public class MeterChangeUploadVerificationResult
{
    /// <summary>
    /// 이력 중복 건수
    /// </summary>
    public int DuplicateListCount { get; set; }

    /// <summary>
    /// 대상수용가가 아닌 건수
    /// </summary>
    public int NoneTargetCount { get; set; }

    /// <summary>
    /// 정전 정보가 없는 건수
    /// </summary>
    public int JoJungErrorCount { get; set; }

    /// <summary>
    /// 기타 에러 건수
    /// </summary>
    public int OtherErrorsCount { get; set; }

    /// <summary>
    /// 검증 성공 건수
    /// </summary>
    public int VerificationSuccessCount { get; set; }
}
