/*
 * Holds the query filter state for the per-consumer communication status analysis. It has three
 * optional rate filters, for receive, gumchim and comm, each with an enable flag, a numeric
 * threshold and an OverUnderType comparison mode. CompareModeTypes offers all OverUnderType values
 * to choose a mode from. The constructor passes fixed arguments to QueryFilterBaseDtoViewModel and
 * captures the main view model singleton and its current user.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;

namespace NorveVio;
public class QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region Fields            

    private bool _isUseReceiveRateFilter;

    private OverUnderType _selectedReceiveRateCompareMode;

    private bool _isUseGumchimRateFilter;

    private OverUnderType _selectedGumchimRateCompareMode;

    private bool _isUseCommRateFilter;

    private OverUnderType _selectedCommRateCompareMode;

    /// <summary>
    /// This is filled once from every defined OverUnderType value. The three selected-mode fields
    /// start at the enum default of zero until a mode is chosen.
    /// </summary>
    private IEnumerable<OverUnderType> _compareModeTypes = Enum.GetValues<OverUnderType>();

    /// <summary>
    /// All three thresholds start at 70. The IsUse flags start false, so no rate filter is active
    /// on a new instance.
    /// </summary>
    private double _receiveRateFilterValue = 70;

    private double _gumchimRateFilterValue = 70;

    private double _commRateFilterValue = 70;

    #endregion

    public QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel(ViewModelBase? parentViewModel=null) : base(2020,2035, 1, 12,true, parentViewModel)
    {
        //모델 이름 설정            
        this.WhoAmI = "통신현황 수용가별 현황분석 Base DTO VM";

        // ViewModelMain.Instance and its AppConfig.UserInfo are read during construction, so the
        // main view model and its configuration must exist before an instance is created.
        this.MainVM = ViewModelMain.Instance;

        // This copies the reference once. If AppConfig.UserInfo is later replaced, this property
        // keeps the earlier user.
        this.UserInfo = this.MainVM.AppConfig.UserInfo;
    }

    /// <summary>
    /// This can only be set during construction or object initialization.
    /// </summary>
    public ViewModelMain MainVM { init; get; }
    public UserItemInfo UserInfo { get; set; }
    public IEnumerable<OverUnderType> CompareModeTypes
    {
        get => _compareModeTypes;
        set => SetProperty(ref _compareModeTypes, value);
    }
    public bool IsUseReceiveRateFilter
    {
        get => _isUseReceiveRateFilter;
        set => SetProperty(ref _isUseReceiveRateFilter, value);
    }
    public double ReceiveRateFilterValue
    {
        get => _receiveRateFilterValue;
        set => SetProperty(ref _receiveRateFilterValue, value);
    }
    public OverUnderType SelectedReceiveRateCompareMode
    {
        get => _selectedReceiveRateCompareMode;
        set => SetProperty(ref _selectedReceiveRateCompareMode, value);
    }
    public bool IsUseGumchimRateFilter
    {
        get => _isUseGumchimRateFilter;
        set => SetProperty(ref _isUseGumchimRateFilter, value);
    }
    public double GumchimRateFilterValue
    {
        get => _gumchimRateFilterValue;
        set => SetProperty(ref _gumchimRateFilterValue, value);
    }
    public OverUnderType SelectedGumchimRateCompareMode
    {
        get => _selectedGumchimRateCompareMode;
        set => SetProperty(ref _selectedGumchimRateCompareMode, value);
    }
    public bool IsUseCommRateFilter
    {
        get => _isUseCommRateFilter;
        set => SetProperty(ref _isUseCommRateFilter, value);
    }
    public double CommRateFilterValue
    {
        get => _commRateFilterValue;
        set => SetProperty(ref _commRateFilterValue, value);
    }
    public OverUnderType SelectedCommRateCompareMode
    {
        get => _selectedCommRateCompareMode;
        set => SetProperty(ref _selectedCommRateCompareMode, value);
    }
    /// <summary>
    /// Both overrides only forward to the base, passing along the CallerMemberName-captured caller
    /// name.
    /// </summary>
    public override void InitiaizeVM(
        [CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(
        object? loadParam = null,
        [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

}
