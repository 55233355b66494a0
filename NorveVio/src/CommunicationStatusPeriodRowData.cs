using LanvoRix;
using FensaTia;

namespace NorveVio;

public class CommunicationStatusPeriodRowData : ServiceBaseViewModel
{
    #region constructor
    /// <summary>
    /// Passes null to the base constructor, so the row is built with no parent view model.
    /// </summary>
    public CommunicationStatusPeriodRowData() : base(null)
    {
        WhoAmI = "통신현황 기간별분석 Row모델 DTO VM";
    }
    #endregion

    #region Properties
    private TrendType _trendType;
    public TrendType TrendType
    {
        get => _trendType;
        set => SetProperty(ref _trendType, value);
    }

    private IspCommType _ispCommType;
    public IspCommType IspCommType
    {
        get => _ispCommType;
        set => SetProperty(ref _ispCommType, value);
    }

    private int _companyId;
    public int CompanyId
    {
        get => _companyId;
        set => SetProperty(ref _companyId, value);
    }

    private string _companyNm;
    public string CompanyNm
    {
        get => _companyNm;
        set => SetProperty(ref _companyNm, value);
    }

    /// <summary>
    /// Starts as an empty list, so the rate getters below return 0 instead of dereferencing a
    /// missing list when no history has been assigned.
    /// </summary>
    private List<CommunicationHistoryTotalDtoViewModel> _communicationHistoryTotalDtoVM = [];
    public List<CommunicationHistoryTotalDtoViewModel> CommunicationHistoryTotalDtoVM
    {
        get => _communicationHistoryTotalDtoVM;
        set => SetProperty(ref _communicationHistoryTotalDtoVM, value);
    }

    #region 증감 비교
    private bool _isAlarmRow;
    public bool IsAlarmRow
    {
        get => _isAlarmRow;
        set => SetProperty(ref _isAlarmRow, value);
    }

    /// <summary>
    /// Receive rate of the first history entry, or 0 when the list is empty; the IsNullOrEmpty
    /// guard is what makes the null-forgiving FirstOrDefault result non-null here.
    /// </summary>
    public double FirstRcvRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.ReceiveSuccessRate;
        }
    }

    /// <summary>
    /// Receive rate of the last entry; with one entry this equals FirstRcvRate.
    /// </summary>
    public double LastRcvRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.ReceiveSuccessRate;
        }
    }

    /// <summary>
    /// Three-state trend: null when the first and last rates are equal, true when the last is
    /// higher, false when it is lower. For example, 80.5 then 92.0 gives true. An empty list (0 and
    /// 0) or a single entry gives null.
    /// </summary>
    public bool? IsRcvRateIncreased
    {
        get
        {
            // Exact double equality, so 70.0 and 70.0000001 count as a change.
            if (LastRcvRate == FirstRcvRate) return null;
            return FirstRcvRate < LastRcvRate ? true : false;
        }
    }

    /// <summary>
    /// Same first/last pattern as the receive rate, applied to GumchimSuccessRate.
    /// </summary>
    public double FirstGumchimRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.GumchimSuccessRate;
        }
    }

    public double LastGumchimRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.GumchimSuccessRate;
        }
    }

    /// <summary>
    /// null when unchanged, true when the last rate is higher, false otherwise.
    /// </summary>
    public bool? IsGumchimRateIncreased
    {
        get
        {
            if (LastGumchimRate == FirstGumchimRate) return null;
            return FirstGumchimRate < LastGumchimRate ? true : false;
        }
    }

    /// <summary>
    /// First and last CommunicationSuccessRate, compared the same way.
    /// </summary>
    public double FirstCommRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.CommunicationSuccessRate;
        }
    }

    public double LastCommRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.CommunicationSuccessRate;
        }
    }

    public bool? IsCommRateIncreased
    {
        get
        {
            if (LastCommRate == FirstCommRate) return null;
            return FirstCommRate < LastCommRate ? true : false;
        }
    }

    /// <summary>
    /// First and last RegAckRate values, compared the same way.
    /// </summary>
    public double FirstRegAckRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.RegAckRate;
        }
    }

    public double LastRegAckRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.RegAckRate;
        }
    }

    public bool? IsRegAckRateIncreased
    {
        get
        {
            if (LastRegAckRate == FirstRegAckRate) return null;
            return FirstRegAckRate < LastRegAckRate ? true : false;
        }
    }

    /// <summary>
    /// First and last RegAckSuccessRate values.
    /// </summary>
    public double FirstRegAckSuccessRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.RegAckSuccessRate;
        }
    }

    public double LastRegAckSuccessRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.RegAckSuccessRate;
        }
    }

    public bool? IsRegAckSuccessRateIncreased
    {
        get
        {
            if (LastRegAckSuccessRate == FirstRegAckSuccessRate) return null;
            return FirstRegAckSuccessRate < LastRegAckSuccessRate ? true : false;
        }
    }

    /// <summary>
    /// First and last RegAckFailRate values. The flag below is true when the fail rate rose, so
    /// true is the worse outcome here.
    /// </summary>
    public double FirstRegAckFailRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.FirstOrDefault()!.RegAckFailRate;
        }
    }

    public double LastRegAckFailRate
    {
        get
        {
            if (CommunicationHistoryTotalDtoVM.IsNullOrEmpty()) return 0;
            return CommunicationHistoryTotalDtoVM.LastOrDefault()!.RegAckFailRate;
        }
    }

    public bool? IsRegAckFailRateIncreased
    {
        get
        {
            if (LastRegAckFailRate == FirstRegAckFailRate) return null;
            return FirstRegAckFailRate < LastRegAckFailRate ? true : false;
        }
    }
    #endregion

    #endregion
}
