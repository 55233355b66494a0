/*
 * Holds the query parameters for the AS company management screen and sets up its filter panel.
 * The constructor builds a QueryFilterViewModel, adds a date range with maintenance filter as the
 * selected item, then appends four filter items taken from the ViewModelMain singleton, and
 * creates an empty company info DTO. Commands assigned to QueryCommand or ExcelExportCommand are
 * passed on to QueryFilterVM whenever they change, so the panel's buttons run whatever the owning
 * screen supplies. Destroyed runs disposal before the base teardown, and disposal releases
 * QueryFilterVM and sets it to null.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FenteTro;


namespace NorveVio;

/// <summary>
/// AS업체관리  조회  파라미터 DTO - 주로 파라미터 필터, 검색, 편집 등 사용
/// ※ 조회
/// ※ 파라미터 (AS업체관리)
/// </summary>
public class ASCompanyManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region 생성자
    // ********************************************************************************
    // 생성자
    // ********************************************************************************
    #region 생성자 - ASCompanyManagementQueryParameterDtoViewModel(query)
    public ASCompanyManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "AS업체관리  조회  파라미터 필터  DTO VM";
        // MainVM must be set here, before the constructor reads the shared filter items from it
        // further down.
        this.MainVM = ViewModelMain.Instance;
        // The panel is created before any item is added and before any command can be assigned, so
        // the command setters below find it non-null until Dispose clears it.
        this.QueryFilterVM = new QueryFilterViewModel(this);


        // This date range filter is the only item built here; the four items added after it are
        // the instances held by ViewModelMain, so their state is shared with ViewModelMain rather
        // than owned by this object.
        var filterVM1 = new QueryFilterByDateTimeBeginEndWithMaintenanceDtoViewModel(this);
        var today = DateTime.Now.StartOfDay();
        this.QueryFilterVM.QueryFilterItems.Add(filterVM1);
        // Making the first item current means the date range filter is the one the panel starts
        // on, whatever order the later items are added in.
        this.QueryFilterVM.CurrentQueryFilterItem = filterVM1;



        //수용가처리현황의 수용가 필터 목록아이템
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterBySuyonggaInfoVM);

        //수용가처리현황의 계량기 필터 목록아이템
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByMeterUnitVM);

        //수용가처리현황의 원격검침 필터 목록아이템
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByRemoteUnitVM);

        //수용가처리현황의 요금정보 필터 목록아이템
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByChargeInfoDtoVM);

        // Created in the constructor so that bindings to the company info start with an object
        // rather than null.
        this.ASCompanyProjectCompanyInfo = new ASCompanyProjectCompanyInfoDtoViewModel();
    }
    #endregion
    #endregion

    #region 속성
    // ********************************************************************************
    // 속성 선언부
    // ********************************************************************************
    #region 속성 - MainVM
    public ViewModelMain MainVM { get; init; }
    #endregion

    #region 속성 - TargetFilter
    /// <summary>
    /// Starts as 미지정 until a caller picks a target kind.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.미지정;
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }
    #endregion

    #region 속성 - TargetIdList
    /// <summary>
    /// Starts as an empty collection rather than null, so callers can enumerate it without a null
    /// check.
    /// </summary>
    private IEnumerable<int> _targetIdList = [];
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    #endregion

    #region 속성 - QueryFilterVM
    private QueryFilterViewModel? _queryFilterVM;
    /// <summary>
    /// 기본 조회 조건 필터 VM
    /// </summary>
    public QueryFilterViewModel? QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    #endregion

    #region 속성 - ProjectTypeList
    /// <summary>
    /// Null until a caller assigns the list; nothing in this class fills it.
    /// </summary>
    private IEnumerable<ProjectType>? _projectTypeList;
    public IEnumerable<ProjectType>? ProjectTypeList
    {
        get => _projectTypeList;
        set => SetProperty(ref _projectTypeList, value);
    }
    #endregion

    #region 속성 - ProgressStatusList
    private IEnumerable<ProgressStatus>? _progressStatusList;
    public IEnumerable<ProgressStatus>? ProgressStatusList
    {
        get => _progressStatusList;
        set => SetProperty(ref _progressStatusList, value);
    }
    #endregion

    #region 속성 - ProgressStatus
    /// <summary>
    /// Starts at default(ProgressStatus) until assigned.
    /// </summary>
    private ProgressStatus _progressStatus;
    public ProgressStatus ProgressStatus
    {
        get => _progressStatus;
        set => SetProperty(ref _progressStatus, value);
    }
    #endregion

    #region 속성 - ASCompanyProjectCompanyInfo
    private ASCompanyProjectCompanyInfoDtoViewModel? _aSCompanyProjectCompanyInfo;
    public ASCompanyProjectCompanyInfoDtoViewModel? ASCompanyProjectCompanyInfo
    {
        get => _aSCompanyProjectCompanyInfo;
        set => SetProperty(ref _aSCompanyProjectCompanyInfo, value);
    }
    #endregion


    #region 속성 - ExcelExportCommand
    private System.Windows.Input.ICommand? _excelExportCommand;
    public System.Windows.Input.ICommand? ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The command is passed on only when SetProperty reports a change and a panel exists;
            // after Dispose has cleared QueryFilterVM, a new command is stored here but no longer
            // forwarded.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }
    #endregion

    #region 속성 - QueryCommand
    private System.Windows.Input.ICommand? _queryCommand;
    public System.Windows.Input.ICommand? QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Same forwarding rule as ExcelExportCommand: the panel receives the command only on a
            // change and only while QueryFilterVM is non-null.
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    #endregion
    #endregion

    #region 상속 재정의
    // ********************************************************************************
    // 상속 재정의 선언부
    // ********************************************************************************
    #region 상속 재정의 - InitiaizeVM
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    #endregion

    #region 상속 재정의 - Loading
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }
    #endregion

    #region 상속 재정의 - Destroyed
    public override void Destroyed()
    {
        // Disposal runs first, so QueryFilterVM is released and cleared before the base teardown
        // in Destroyed.
        base.Dispose();
        base.Destroyed();
    }
    #endregion

    #region 상속 재정의 - Dispose
    protected override void Dispose(bool disposing)
    {
        // The disposedValue guard makes a second call skip releasing QueryFilterVM, while
        // base.Dispose(disposing) below still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.Dispose();
                    // Setting it to null makes the null checks in the command setters and in later
                    // Dispose calls skip the released panel.
                    QueryFilterVM = null;
                }

            }
        }


        base.Dispose(disposing);
    }
    #endregion
    #endregion
}
