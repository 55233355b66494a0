namespace PellaRen;

/// <summary>
/// 부과 및 마감 자료 테이블
/// </summary>
public class TaxGumchimSendData
{
    /// <summary>
    /// 시도 코드
    /// </summary>
    public int CityCd { get; set; }

    /// <summary>
    /// 수용가 번호
    /// </summary>
    public string SuyNo { get; set; }

    /// <summary>
    /// 업종 코드
    /// </summary>
    public string JawonCd { get; set; }

    /// <summary>
    /// 일련 번호
    /// </summary>
    public string SerNo { get; set; }

    /// <summary>
    /// 검침일자
    /// </summary>
    public string NowGumDate { get; set; }

    /// <summary>
    /// 지침
    /// </summary>
    public double? NowChim { get; set; }

    /// <summary>
    /// 납기일자
    /// </summary>
    public string NabgiDate { get; set; }
}
