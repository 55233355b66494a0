namespace PellaRen;

/// <summary>
/// Rates and their changes for a sudden-drop entry; every getter rounds to one decimal while the
/// setters keep full precision.
/// </summary>
public class CommunicationSuddenDrop
{
    /// <summary>
    /// Unrounded values stored so that rounding happens only on read.
    /// </summary>
    private double _receiveRateDiff;
    private double _receiveSuccessRate;
    private double _gumchimRateDiff;
    private double _gumchimSuccessRate;
    private double _communicationRateDiff;
    private double _communicationSuccessRate;

    /// <summary>
    /// 어제 기준 갑작스럽게 수신성공율이 떨어진 갯수를 보여줌. 리스트 안에서는 해당 수신성공율이 떨어진 업체의 수신성공율 리스트가 나옴
    /// </summary>
    public int OperationCount { get; set; }

    /// <summary>
    /// 수신성공율의 기준일 대비 증감율
    /// </summary>
    public double ReceiveRateDiff
    {
        // Rounds with the default banker's rounding, so a value exactly halfway goes to even.
        get => Math.Round(_receiveRateDiff, 1);
        set => _receiveRateDiff = value;
    }

    /// <summary>
    /// 기준일 까지 산출한 수신성공율.
    /// </summary>
    public double ReceiveSuccessRate
    {
        get => Math.Round(_receiveSuccessRate, 1);
        set => _receiveSuccessRate = value;
    }

    /// <summary>
    /// 침수성공율의 기준일 대비 증감율
    /// </summary>
    public double GumchimRateDiff
    {
        get => Math.Round(_gumchimRateDiff, 1);
        set => _gumchimRateDiff = value;
    }

    /// <summary>
    /// Rounded to one decimal on read, like the other rates.
    /// </summary>
    public double GumchimSuccessRate
    {
        get => Math.Round(_gumchimSuccessRate, 1);
        set => _gumchimSuccessRate = value;
    }

    /// <summary>
    /// 통신성공율의 기준일 대비 증감율
    /// </summary>
    public double CommunicationRateDiff
    {
        get => Math.Round(_communicationRateDiff, 1);
        set => _communicationRateDiff = value;
    }

    /// <summary>
    /// 기준일 까지 산출한 통신성공율
    /// </summary>
    public double CommunicationSuccessRate
    {
        get => Math.Round(_communicationSuccessRate, 1);
        set => _communicationSuccessRate = value;
    }
}
