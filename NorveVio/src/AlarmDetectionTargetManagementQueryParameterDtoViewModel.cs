/*
 * Holds the query parameters for the alarm detection target management screen and builds its
 * single filter. The constructor copies the managing agency's site code and name from
 * ViewModelMain's customer info into a dedicated filter. When ViewModelMain has district codes, it
 * puts a "-----" dummy entry ahead of them and selects it. The filter becomes the panel's only and
 * current item, with HasMoreFilters turned off. Query and Excel commands are passed on to the
 * panel when they change, and disposal releases the panel and sets it to null.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FenteTro;


namespace NorveVio;

/// <summary>
/// 경보감지대상관리  조회 파라미터 DTO - 주로 파라미터 필터, 검색, 편집 등 사용
/// ※ 조회
/// ※ 파라미터 (경보감지대상관리)
/// </summary>
public class AlarmDetectionTargetManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region 생성자
    // ********************************************************************************
    // 생성자
    // ********************************************************************************
    #region 생성자 - AlarmDetectionTargetManagementQueryParameterDtoViewModel(query)
    public AlarmDetectionTargetManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "경보감지대상관리  조회  파라미터 필터  DTO VM";
        // MainVM must be set before the constructor reads CustomerInfoVM and the district code
        // list from it below.
        this.MainVM = ViewModelMain.Instance;
        this.QueryFilterVM = new QueryFilterViewModel(this);

        // The filter is built with this object as parent and is fully filled in before it is added
        // to the panel.
        var filterVM = new QueryFilterByAlarmDetectionTargetManagementDtoViewModel(this);

        //관리기관
        filterVM.CustomerSite = this.MainVM.CustomerInfoVM.CustomerSite;
        // The site code and name are read once, at construction, and are not read again by this
        // class.
        filterVM.CustomerSiteName = this.MainVM.CustomerInfoVM.CustomerSiteName;

        // When the district code list is null or empty, SiGunGuList gets no dummy entry and
        // SelectedSiGunGu is not set here.
        if (!this.MainVM.CommonCodeBySuyonggaSiGunGuCodeList.IsNullOrEmpty())
        {
            // A dummy first entry shown as "-----" with CommonIndex.NONE, selected by default so
            // no district narrows the search until the user picks one.
            var generateddVM = new CommonCodeInfoDtoViewModel()
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true,
            };

            // The dummy is added before the real codes, so it sits first; for example, with three
            // district codes the list ends up with four entries, the dummy at index 0.
            filterVM.SiGunGuList.Add(generateddVM);
            filterVM.SiGunGuList.AddRange(this.MainVM.CommonCodeBySuyonggaSiGunGuCodeList);

            // The selection is the same instance that was added to the list, so it matches that
            // list entry.
            filterVM.SelectedSiGunGu = generateddVM;
        }

        // This is the only filter item added, and it is made current, so the panel has nothing
        // else to switch to.
        this.QueryFilterVM.QueryFilterItems.Add(filterVM);
        this.QueryFilterVM.CurrentQueryFilterItem = filterVM;
        // Turned off because the panel holds a single filter item.
        this.QueryFilterVM.HasMoreFilters = false;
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
    private TargetFilterType _targetFilter = TargetFilterType.미지정;
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }
    #endregion

    #region 속성 - TargetIdList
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
        // Disposal runs before base.Destroyed, so the panel and its filter item are released
        // through QueryFilterVM.Dispose first.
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
