/*
 * Carries the query parameters for site-information re-registration: target filter, registration
 * flag, edit mode, approval status and the targeted consumer info. Assigning TargetSuyonggaInfo
 * copies four identifying keys out of that object into flat string properties. A detail view model
 * for the re-registration record can also be attached. The constructor creates an owned
 * QueryFilterViewModel, and the two command setters forward to it. Dispose releases that filter
 * and clears the reference, which stops any further command forwarding.
 */
using LanvoRix;
using FensaTia;
using System.Collections;
using System.Windows.Input;

namespace NorveVio;

public class ReRegistSiteInfoQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public ReRegistSiteInfoQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "현장정보 재등록 기본 조회 파라미터 필터  DTO VM";

        // Captures the shared ViewModelMain once through the init-only MainVM property.
        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new QueryFilterViewModel(this);
    }

    public ViewModelMain MainVM { get; init; }

    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }
    /// <summary>
    /// Starts at ALL, so the query covers every target until narrowed.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.ALL;

    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    private IEnumerable<int> _targetIdList = [];

    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    private QueryFilterViewModel _queryFilterVM;
    
    public bool IsForRegist
    {
        get => _isForRegist;
        set => SetProperty(ref _isForRegist, value);
    }
    private bool _isForRegist;

    public EditModeType EditMode
    {
        get => _editMode;
        set => SetProperty(ref _editMode, value);
    }
    private EditModeType _editMode;

    public ApprovalStatus GrantStatus
    {
        get => _grantStatus;
        set => SetProperty(ref _grantStatus, value);
    }
    /// <summary>
    /// Starts at ApprovalStatus.ALL, so no approval-status narrowing applies by default.
    /// </summary>
    private ApprovalStatus _grantStatus = ApprovalStatus.ALL;

    /// <summary>
    /// 수용가종합정보 선택된 VD VM
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
    {
        get => _targetSuyonggaInfo;
        set
        {
            // On a real change, copies SuyName and SuyPkMain from SuyonggaInfo,
            // MeterSuyonggaMapKey from HistoryByMeterUnitMaintenance, and ReRegistKey from
            // ReRegistSiteInfo. Because of the null-conditional reads, a missing sub-object yields
            // null for just that key. A null target clears all four keys.
            if (SetProperty(ref _targetSuyonggaInfo, value))
            {
                if (_targetSuyonggaInfo is not null)
                {
                    SuyName = _targetSuyonggaInfo.SuyonggaInfo?.SuyName;
                    SuyPkMain = _targetSuyonggaInfo.SuyonggaInfo?.SuyPkMain;
                    MeterSuyonggaMapKey = _targetSuyonggaInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    ReRegistKey = _targetSuyonggaInfo.ReRegistSiteInfo?.ReRegistKey;
                }
                else
                {
                    SuyName = null;
                    SuyPkMain = null;
                    MeterSuyonggaMapKey = null;
                    ReRegistKey = null;
                }

            }
        }
    }
    private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

    /// <summary>
    /// These keys are snapshots taken when the target is assigned. They can also be set directly,
    /// and later edits inside the target are not reflected here.
    /// </summary>
    public string SuyName { get => _suyName; set => SetProperty(ref _suyName, value); }
    private string _suyName;

    public string SuyPkMain { get => _suyPkMain; set => SetProperty(ref _suyPkMain, value); }
    private string _suyPkMain;

    public string ReRegistKey { get => _reRegistKey; set => SetProperty(ref _reRegistKey, value); }
    private string _reRegistKey;

    public string MeterSuyonggaMapKey { get => _meterSuyonggaMapKey; set => SetProperty(ref _meterSuyonggaMapKey, value); }
    private string _meterSuyonggaMapKey;

    /// <summary>
    /// 상세보기 현장정보 재등록 VM
    /// </summary>
    public DetailViewReRegistSiteInfoDtoViewModel ReRegistSiteInfo { get => _reRegistSiteInfo; set => SetProperty(ref _reRegistSiteInfo, value); }
    private DetailViewReRegistSiteInfoDtoViewModel _reRegistSiteInfo;

    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards to the filter only on a change and while QueryFilterVM is non-null, which
            // is no longer true after disposal.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM is not null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }
    private ICommand _excelExportCommand;

    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM is not null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    private ICommand _queryCommand;


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// DataContext 가 바인딩 됐을때 실행됨
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// Disposes before the base teardown, which releases the query filter first.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // The disposedValue and disposing guards make the filter release happen only on the
        // managed-dispose path and only once. Setting QueryFilterVM to null goes through its
        // setter and raises a change notice. The base disposal runs in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                QueryFilterVM = null;

            }
        }
        base.Dispose(disposing);
    }
}
