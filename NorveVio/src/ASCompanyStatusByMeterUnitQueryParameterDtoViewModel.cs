/*
 * Holds the query parameters for the AS company (meter) settings status screen: selected project
 * and company map ids, an all-selected flag for each, an all-search flag, a query filter and a
 * toggle filter. The constructor creates both filter view models, but only if they are still null.
 * QueryCommand and ExcelExportCommand pass each newly assigned command on to QueryFilterVM, so
 * that view model must exist before either command is set. This class overrides neither Dispose
 * nor Destroyed, so it does not release its filter view models itself.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;


namespace NorveVio;

/// <summary>
/// AS업체(계량기) 설정현황 조회  파라미터 DTO - 주로 파라미터 필터, 검색, 편집 등 사용
/// ※ 조회
/// ※ 파라미터 (AS업체(계량기) 설정현황)
/// </summary>
public class ASCompanyStatusByMeterUnitQueryParameterDtoViewModel
    : ServiceBaseViewModel
{
    #region 생성자
    // ********************************************************************************
    // 생성자
    // ********************************************************************************
    #region 생성자 - ASCompanyStatusByMeterUnitQueryParameterDtoViewModel(query)
    public ASCompanyStatusByMeterUnitQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "AS업체(계량기) 설정현황 조회 필터  DTO VM";

        // Each filter is created only when still null, so a value that is already present is kept;
        // both use this object as parent.
        if (this.QueryFilterVM == null) this.QueryFilterVM = new QueryFilterByASCompanyStatusByMeterUnitViewModel(this);
        if (this.ToggleFilterVM == null) this.ToggleFilterVM = new ASCompanyStatusByMeterUnitToggleFilterDtoViewModel(this);
    }
    #endregion
    #endregion

    #region 속성
    // ********************************************************************************
    // 속성 선언부
    // ********************************************************************************
    #region 속성 - SelectedProjectId
    private int _selectedProjectId;

    /// <summary>
    /// Stays 0 until a project is selected.
    /// </summary>
    public int SelectedProjectId
    {
        get => _selectedProjectId;
        set => SetProperty(ref _selectedProjectId, value);
    }
    #endregion
    #region 속성 - SelectedProjectCompanyMapId
    private int _selectedProjectCompanyMapId;

    /// <summary>
    /// Stays 0 until a company map entry is selected.
    /// </summary>
    public int SelectedProjectCompanyMapId
    {
        get => _selectedProjectCompanyMapId;
        set => SetProperty(ref _selectedProjectCompanyMapId, value);
    }
    #endregion
    #region 속성 - IsProjectAllSelected
    /// <summary>
    /// Both all-selected flags start false, so the search is narrowed to the selected ids until a
    /// flag is turned on.
    /// </summary>
    private bool _isProjectAllSelected;
    public bool IsProjectAllSelected
    {
        get => _isProjectAllSelected;
        set => SetProperty(ref _isProjectAllSelected, value);
    }
    #endregion
    #region 속성 - IsCompanyAllSelected
    private bool _isCompanyAllSelected;
    public bool IsCompanyAllSelected
    {
        get => _isCompanyAllSelected;
        set => SetProperty(ref _isCompanyAllSelected, value);
    }
    #endregion

    #region 속성 - QueryFilterVM
    private QueryFilterByASCompanyStatusByMeterUnitViewModel? _queryFilterVM;
    /// <summary>
    /// 기본 조회 조건 필터 VM
    /// </summary>
    public QueryFilterByASCompanyStatusByMeterUnitViewModel? QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    #endregion
    #region 속성 - ToggleFilterVM
    private ASCompanyStatusByMeterUnitToggleFilterDtoViewModel? _toggleFilterVM;
    public ASCompanyStatusByMeterUnitToggleFilterDtoViewModel? ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }
    #endregion
    #region 속성 - IsAllSearch
    /// <summary>
    /// Starts false until a caller turns on the search over all entries.
    /// </summary>
    private bool _isAllSearch;
    public bool IsAllSearch
    {
        get => _isAllSearch;
        set => SetProperty(ref _isAllSearch, value);
    }
    #endregion

    #region 속성 - QueryCommand
    private System.Windows.Input.ICommand? _queryCommand;
    public System.Windows.Input.ICommand? QueryCommand
    {
        get => _queryCommand;
        set
        {
            // On every change the command is forwarded without a null check, so this setter relies
            // on the constructor having created QueryFilterVM; setting the same command again
            // forwards nothing.
            if (SetProperty(ref _queryCommand, value))
            {
                this.QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    #endregion

    #region 속성 - ExcelExportCommand
    private System.Windows.Input.ICommand? _excelExportCommand;
    public System.Windows.Input.ICommand? ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            if (SetProperty(ref _excelExportCommand, value)) 
            {
                // Same rule as QueryCommand: the command is forwarded only on a change and needs
                // QueryFilterVM to be non-null.
                this.QueryFilterVM.ExcelExportCommand = _excelExportCommand;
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
        // Adds nothing to the base initialisation.
        base.InitiaizeVM(caller);
    }
    #endregion

    #region 상속 재정의 - Loading
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Adds nothing to the base loading and passes loadParam and caller through unchanged.
        await base.LoadAsync(loadParam, caller);
    }
    #endregion
    #endregion
}
