/*
 * Query filter state for the grid view of the period-by-period communication status analysis. It
 * shares the main view model singleton and copies its project list at construction, dropping both
 * kinds of dummy entries. It also holds display checkboxes and three optional threshold filters
 * for the receive, gumchim and communication rates. Each threshold filter pairs an on/off flag, a
 * value and a comparison mode.
 */
using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace NorveVio;

#region 통신현황 기간별 분석 표보기 조회필터 조건: 사업/단말기기준업체
public class QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region Constructor
    public QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel(
        ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "통신현황 기간별 분석 사업/단말기기준업체 - 표보기 Base DTO  VM";

        // Must be set first, because UserInfo and the project list below are both read through it.
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;

        // OR-ing the same flag four times yields just that single flag.
        QueryFilterGroup = QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석;

        // Keeps only items that are neither IsDummy nor IsSelectAllDummy, leaving real projects
        // only.
        var projectlist = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

        ExcludeDummyCompany = true;

        // Builds a new collection from the filtered items, so later additions to or removals from
        // the main filter's list do not appear here.
        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projectlist);
        // Selects the first real project, or null when none remain after filtering.
        SelectedTargetProject = TargetProjectList.FirstOrDefault();
    }
    #endregion Constructor

    #region Properties
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    #region 완결건수 표시
    /// <summary>
    /// Completion counts are shown by default and operation counts are hidden.
    /// </summary>
    private bool _isCompletionCountChecked = true;
    public bool IsCompletionCountChecked
    {
        get => _isCompletionCountChecked;
        set => SetProperty(ref _isCompletionCountChecked, value);
    }
    #endregion

    #region 가동건수 표시
    private bool _isOperationCountChecked = false;
    public bool IsOperationCountChecked
    {
        get => _isOperationCountChecked;
        set => SetProperty(ref _isOperationCountChecked, value);
    }
    #endregion

    #region 비교연산자 타입
    /// <summary>
    /// Offers every OverUnderType member as a choice for the three rate filters.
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
    /// Off by default; when enabled, the value and mode below apply.
    /// </summary>
    private bool _isUseReceiveRateFilter;
    public bool IsUseReceiveRateFilter
    {
        get => _isUseReceiveRateFilter;
        set => SetProperty(ref _isUseReceiveRateFilter, value);
    }

    /// <summary>
    /// Default threshold of 70.0. The compare mode starts at the enum's default (zero) value.
    /// </summary>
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
    /// Same flag, value and mode trio, applied to the gumchim rate.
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
    /// Same trio for the communication success rate, also defaulting to 70.0.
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
}
#endregion
