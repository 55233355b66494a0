namespace PellaRen;

/// <summary>
/// AS 정보
/// </summary>
public class AsInfo
{
    /// <summary>
    /// Carrier name as text, not the IspCommType enum used elsewhere.
    /// </summary>
    public string IspCommType { get; set; }

    /// <summary>
    /// Number of A/S cases for this carrier.
    /// </summary>
    public int AsCount { get; set; }

    /// <summary>
    /// The code does not fix the scale, so check whether the producer sends a fraction or a
    /// percentage.
    /// </summary>
    public decimal AsRate { get; set; }
}
