/*
 * Holds the query parameters for the AS detail view by item: a target kind and id list, a list of
 * customer records and one selected record, a maintenance key, a main customer key, a management
 * type and a full customer record. The constructor creates only an empty QueryFilterViewModel and
 * adds no filter items to it. Commands assigned to QueryCommand or ExcelExportCommand are passed
 * on to that panel whenever they change. Destroyed runs disposal before the base teardown, and
 * disposal releases the panel and sets it to null.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FenteTro;


namespace NorveVio;

/// <summary>
/// AS내역서(품목별 상세) 조회 파라미터 DTO - 주로 파라미터 필터, 검색, 편집 등 사용
/// ※ 조회
/// ※ 파라미터 (품목별 상세)
/// </summary>
public class AfterServiceItemDetailViewQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region 생성자
    // ********************************************************************************
    // 생성자
    // ********************************************************************************
    #region 생성자 - AfterServiceItemDetailViewQueryParameterDtoViewModel(query)
    public AfterServiceItemDetailViewQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "AS 상세보기  기본 조회 파라미터 필터  DTO VM";
        // Taken from the singleton, so every instance of this class refers to the same main view
        // model.
        this.MainVM = ViewModelMain.Instance;
        // The panel is created here before any command can be assigned, so the command setters
        // find it non-null until Dispose clears it.
        this.QueryFilterVM = new QueryFilterViewModel(this);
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
    /// Both list properties start as empty collections rather than null, so callers can enumerate
    /// them without a null check.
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

    #region 속성 - TargetSuyonggaInfoList
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList = [];
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
    {
        get => _targetSuyonggaInfoList;
        set => SetProperty(ref _targetSuyonggaInfoList, value);
    }
    #endregion

    #region 속성 - TargetSuyonggaInfo
    /// <summary>
    /// Null until one record from the list, or any other record, is assigned.
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaInfo;
    public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaInfo
    {
        get => _targetSuyonggaInfo;
        set => SetProperty(ref _targetSuyonggaInfo, value);
    }
    #endregion

    #region 속성 - MaintenanceKey
    /// <summary>
    /// Both keys stay null until a caller assigns them.
    /// </summary>
    private string? _maintenanceKey;
    public string? MaintenanceKey
    {
        get => _maintenanceKey;
        set => SetProperty(ref _maintenanceKey, value);
    }
    #endregion
    #region 속성 - SuyPkMain
    private string? _suyPkMain;
    public string? SuyPkMain
    {
        get => _suyPkMain;
        set => SetProperty(ref _suyPkMain, value);
    }
    #endregion

    #region 속성 - MngType
    /// <summary>
    /// Starts at default(MngType) until assigned.
    /// </summary>
    private MngType _mngType;
    public MngType MngType
    {
        get => _mngType;
        set => SetProperty(ref _mngType, value);
    }
    #endregion

    #region 속성 - SuyonggaTotalInfo
    /// <summary>
    /// Nothing in this class assigns it, so a caller must set it before reading it.
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
    public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
    {
        get => _suyonggaTotalInfo;
        set => SetProperty(ref _suyonggaTotalInfo, value);
    }
    #endregion


    #region 속성 - ExcelExportCommand
    private System.Windows.Input.ICommand? _excelExportCommand;
    public System.Windows.Input.ICommand? ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The command is passed on only when SetProperty reports a change and the panel
            // exists; after Dispose has cleared QueryFilterVM, a new command is only stored here.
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
            // Same forwarding rule as ExcelExportCommand, applied to the query command.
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
        // Disposal runs before base.Destroyed, so the panel is released first.
        base.Dispose();
        base.Destroyed();
    }
    #endregion

    #region 상속 재정의 - Dispose
    protected override void Dispose(bool disposing)
    {
        // After the first disposal this guard skips releasing the panel again, while
        // base.Dispose(disposing) still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.Dispose();
                    // Clearing it makes the null checks in the command setters and in later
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
