using EldaVio;

namespace PellaRen;

/// <summary>
/// FilterSuyonggaInfo is declared non-nullable but has no initializer.
/// </summary>
public class MonthChargeGumchimSendRequest : GetRequestBaseDTO
{
    /// <summary> 
    /// 所属事業ID
    /// </summary>
    public int DivisionId { get; set; }

    /// <summary>
    /// 送信担当者
    /// </summary>
    public int SendWorkerId { get; set; }

    /// <summary>
    /// 取得値結果送信日時 FROM
    /// </summary>
    public DateTime FromDateTime { get; set; }

    /// <summary>
    /// 取得値結果送信日時 TO
    /// </summary>
    public DateTime ToDateTime { get; set; }

    /// <summary>
    /// FilterSuyonggaInfo:TargetFilterType = 256（利用者情報絞込み）の時の詳細情報
    /// </summary>
    public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
}
