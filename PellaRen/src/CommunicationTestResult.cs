namespace PellaRen;

/// <summary>
/// 통신 설치 후 테스트 이후 값
/// </summary>
public class CommunicationTestResult
{
    /// <summary>
    /// Items are numbered one after another within a single test result.
    /// </summary>
    public int ItemSeq { get; set; } //항목번호

    public string? ItemName { get; set; }      //항목명

    public string? ItemValue { get; set; }     //항목값

    /// <summary>
    /// ItemValue in hexadecimal as text; it may be null.
    /// </summary>
    public string? ItemHex { get; set; }       //16진수

    public string? ItemEtc { get; set; }       //검사항목
}
