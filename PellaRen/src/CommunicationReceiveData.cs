using LanvoRix;

namespace PellaRen;

/// <summary>
/// One parsed reception of a remote reading unit with meter value, scale and test results.
/// </summary>
public class CommunicationReceiveData
{
    /// <summary>
    /// Parameterless constructor kept for serializers.
    /// </summary>
    public CommunicationReceiveData()
    {
    }

    /// <summary>
    /// Redis 로컬 수신일시로부터 변환된 날짜
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    /// <summary>
    ///  Redis 로컬 수신일시
    /// </summary>
    public DateTime ReceiveDateTime { get; set; }
    /// <summary>
    /// Redis agg 에서 py 에서 파싱해준 검침일시 to-20. 로컬 수신일시-20 값이 저장. 검침데이터 갱신된 시점에 대한 마지막 수신시간을 의미
    /// </summary>
    public DateTime? MeterDateTime { get; set; }
    /// <summary>
    /// Meter reading as parsed; null when the report carried no reading.
    /// </summary>
    public double? BaseMeterValue { get; set; }
    /// <summary>
    /// Redis agg 에서 py 에서 파싱해준 검침데이터 갯수
    /// </summary>
    public int? MeterDataCount { get; set; }
    /// <summary>
    /// Redis agg 에서 py 에서 파싱해준  계량기 Fraction value.(1,0.0001 kl, 2,0.001 kl, 3,0.01 kl, 4, 0.1 kl, 5, 1kl. 6,10 kl)
    /// </summary>
    public int? BasePose { get; set; }
    /// <summary>
    /// Parse outcome; null when no parse was recorded.
    /// </summary>
    public ParseResult? ParseResult { get; set; }
    /// <summary>
    /// 검증 결과 컬럼 값, 로컬 수신시간, UTC 수신시간
    /// </summary>
    public CommTestResultVerify CommTestResultVerify { get; set; }
    /// <summary>
    /// redis agg 에서 py 에서 파싱해준 정상,…에 대한 통신결과값, 다운로드실패, 네트워크 범위 초과 등의 실패
    /// </summary>
    public CommTestResultRcv CommTestResultRcv { get; set; } = CommTestResultRcv.수신성공;
    /// <summary>
    /// Meter part of the test result; its enum default applies unless it is set.
    /// </summary>
    public CommTestResultMeter CommTestResultMeter { get; set; }
}
