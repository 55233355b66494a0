/*
 * Query filter state for the period analysis by communication type and terminal company. It offers
 * day, week and month checkboxes that resolve to a single trend type, plus three optional
 * threshold filters for the receive, gumchim and communication rates. Each threshold filter
 * combines an on/off flag, a value and a comparison mode, and it uses the main view model
 * singleton for user info.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace NorveVio;

#region 통신현황 - 기간별 분석 조회필터 조건: 통신타입/단말기업체 종류별
public class QueryFilterByCommunicationStatusPeriodDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region Constructor
    public QueryFilterByCommunicationStatusPeriodDtoViewModel(
        ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "통신현황 기간별 분석 통신타입/단말기업체 기준 Base DTO VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        QueryFilterGroup = QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석;

        // Sets UseDateFixed on the base filter, which the other period filters leave at its
        // default.
        UseDateFixed = true;
    }
    #endregion Constructor

    #region Properties
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    #region 일 기간 표시
    /// <summary>
    /// The day option starts checked while week and month start unchecked, so FilterTrendType
    /// resolves to 일별 until day is unchecked.
    /// </summary>
    private bool _isDayChecked = true;
    public bool IsDayChecked
    {
        get => _isDayChecked;
        set => SetProperty(ref _isDayChecked, value);
    }
    #endregion

    #region 주간 기간 표시
    private bool _isWeekChecked;
    public bool IsWeekChecked
    {
        get => _isWeekChecked;
        set => SetProperty(ref _isWeekChecked, value);
    }
    #endregion

    #region 월간 기간 표시
    private bool _isMonthChecked;
    public bool IsMonthChecked
    {
        get => _isMonthChecked;
        set => SetProperty(ref _isMonthChecked, value);
    }
    #endregion
    /// <summary>
    /// Resolves the checkboxes by priority: day, then week, then month, falling back to 일별 when
    /// none is checked. For example, day false with week and month both true gives 주별. It is
    /// computed on every read and raises no change notification of its own.
    /// </summary>
    public TrendType FilterTrendType =>
    IsDayChecked ? TrendType.일별 :
    IsWeekChecked ? TrendType.주별 :
    IsMonthChecked ? TrendType.월별 :
    TrendType.일별;

    #region 비교연산자 타입
    /// <summary>
    /// All OverUnderType members are offered for the rate filters.
    /// </summary>
    private IEnumerable<OverUnderType> _compareModeTypes = Enum.GetValues<OverUnderType>();
    public IEnumerable<OverUnderType> CompareModeTypes
    {
        get => _compareModeTypes;
        set => SetProperty(ref _compareModeTypes, value);
    }
    #endregion

    #region 수신율 필터
    /// <summary>
    /// Disabled by default; the threshold defaults to 70.0 and the mode to the enum's zero value.
    /// </summary>
    private bool _isUseReceiveRateFilter;
    public bool IsUseReceiveRateFilter
    {
        get => _isUseReceiveRateFilter;
        set => SetProperty(ref _isUseReceiveRateFilter, value);
    }

    private double _receiveRateFilterValue = 70.0;
    public double ReceiveRateFilterValue
    {
        get => _receiveRateFilterValue;
        set => SetProperty(ref _receiveRateFilterValue, value);
    }

    private OverUnderType _selectedReceiveRateCompareMode;
    public OverUnderType SelectedReceiveRateCompareMode
    {
        get => _selectedReceiveRateCompareMode;
        set => SetProperty(ref _selectedReceiveRateCompareMode, value);
    }
    #endregion

    #region 품질율 필터
    /// <summary>
    /// Same trio for the gumchim rate.
    /// </summary>
    private bool _isUseGumchimRateFilter;
    public bool IsUseGumchimRateFilter
    {
        get => _isUseGumchimRateFilter;
        set => SetProperty(ref _isUseGumchimRateFilter, value);
    }

    private double _gumchimRateFilterValue = 70.0;
    public double GumchimRateFilterValue
    {
        get => _gumchimRateFilterValue;
        set => SetProperty(ref _gumchimRateFilterValue, value);
    }

    private OverUnderType _selectedGumchimRateCompareMode;
    public OverUnderType SelectedGumchimRateCompareMode
    {
        get => _selectedGumchimRateCompareMode;
        set => SetProperty(ref _selectedGumchimRateCompareMode, value);
    }
    #endregion

    #region 통신 성공율 필터
    /// <summary>
    /// Same trio for the communication success rate.
    /// </summary>
    private bool _isUseCommRateFilter;
    public bool IsUseCommRateFilter
    {
        get => _isUseCommRateFilter;
        set => SetProperty(ref _isUseCommRateFilter, value);
    }

    private double _commRateFilterValue = 70.0;
    public double CommRateFilterValue
    {
        get => _commRateFilterValue;
        set => SetProperty(ref _commRateFilterValue, value);
    }

    private OverUnderType _selectedCommRateCompareMode;
    public OverUnderType SelectedCommRateCompareMode
    {
        get => _selectedCommRateCompareMode;
        set => SetProperty(ref _selectedCommRateCompareMode, value);
    }
    #endregion
    #endregion Properties

    #region Initilaize VM
    /// <summary>
    /// Forwards the caller name explicitly, so the base receives the original caller.
    /// </summary>
    public override void InitiaizeVM(
      [CallerMemberName]
        string caller = ""
        ) => base.InitiaizeVM(caller);

    /// <summary>
    /// Forwards the load parameter and the caller name unchanged.
    /// </summary>
    public override Task LoadAsync(
        object? loadParam = null,
        [CallerMemberName]
        string caller = ""
            ) => base.LoadAsync(loadParam, caller);
    #endregion Initialize VM
}
#endregion
