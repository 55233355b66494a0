/*
 * Carries the query parameters for the communications management overview screen: target filter
 * and ids, selected menu, selected consumer info and its list, edit mode, and project and company
 * identifiers. The constructor takes the ViewModelMain singleton and creates a
 * QueryFilterViewModel owned by this instance. Commands assigned later through ExcelExportCommand
 * and QueryCommand are pushed down into that filter, so the filter's controls run whatever command
 * the owner sets. QueryFilterVM therefore must be in place before commands are assigned, or those
 * assignments do not reach the filter.
 */
using LanvoRix;
using FensaTia;
using System.Collections;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 통신관리종합정보 기본 조회 파라미터 Dto VM
/// </summary>
public class CommunicationManagementOverallQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public CommunicationManagementOverallQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신관리종합정보 기본 조회 파라미터 필터  DTO VM";

        // MainVM is init-only, so it stays fixed to the singleton captured here unless an object
        // initializer overrides it.
        MainVM = ViewModelMain.Instance;

        // Created in the constructor so it is non-null when command setters run later.
        QueryFilterVM = new QueryFilterViewModel(this);
    }

    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Starts at ALL, so no target narrowing applies until this is changed.
    /// </summary>
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }
    private TargetFilterType _targetFilter = TargetFilterType.ALL;

    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    /// <summary>
    /// Starts as an empty sequence rather than null, so consumers can enumerate it without a null
    /// check.
    /// </summary>
    private IEnumerable<int> _targetIdList = [];

    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    private QueryFilterViewModel _queryFilterVM;

    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set => SetProperty(ref _selectedMenuType, value);
    }
    /// <summary>
    /// Defaults to the 통신관리 menu.
    /// </summary>
    private MenuType _selectedMenuType = MenuType.통신관리;


    /// <summary>
    /// 수용가종합정보 선택된 VD VM
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
    {
        get => _selectedSuyonggaInfo;
        set => SetProperty(ref _selectedSuyonggaInfo, value);
    }
    private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;

    /// <summary>
    /// 수용가종합정보, VM 리스트
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
    {
        get => _suyonggaTotalInfoList;
        set => SetProperty(ref _suyonggaTotalInfoList, value);
    }
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;


    /// <summary>
    /// 수용가종합정보 수정모드
    /// </summary>
    public EditModeType EditMode
    {
        get => _editMode;
        set => SetProperty(ref _editMode, value);
    }
    private EditModeType _editMode;

    /// <summary>
    /// 프로젝트 기본키
    /// </summary>
    public int ProjectId
    {
        get => _projectId;
        set => SetProperty(ref _projectId, value);
    }
    private int _projectId;

    /// <summary>
    /// 프로젝트명
    /// </summary>
    public string ProjectName
    {
        get => _projectName;
        set => SetProperty(ref _projectName, value);
    }
    private string _projectName;

    /// <summary>
    /// 프로젝트업체 목록
    /// </summary>
    public IEnumerable<ProjectCompanyInfoDtoViewModel> ProjectCompanyInfoList
    {
        get => _projectCompanyInfoList;
        set => SetProperty(ref _projectCompanyInfoList, value);
    }
    private IEnumerable<ProjectCompanyInfoDtoViewModel> _projectCompanyInfoList;

    /// <summary>
    /// 프로젝트업체 매핑기본키
    /// </summary>
    public int ProjectCompanyMapId
    {
        get => _projectCompanyMapId;
        set => SetProperty(ref _projectCompanyMapId, value);
    }
    private int _projectCompanyMapId;

    /// <summary>
    /// 업체 기본키
    /// </summary>
    public int CompanyId
    {
        get => _companyId;
        set => SetProperty(ref _companyId, value);
    }
    private int _companyId;

    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName
    {
        get => _companyName;
        set => SetProperty(ref _companyName, value);
    }
    private string _companyName;



    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards only on an actual change and only while QueryFilterVM exists. Replacing
            // QueryFilterVM later does not re-push existing commands, because its setter does no
            // forwarding.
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
            // Mirrors ExcelExportCommand: the new query command reaches the filter only if
            // QueryFilterVM is already set.
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM is not null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    private ICommand _queryCommand;


    /// <summary>
    /// Initialization and loading only defer to the base class.
    /// </summary>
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
}
