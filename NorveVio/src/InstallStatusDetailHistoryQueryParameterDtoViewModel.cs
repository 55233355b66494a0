using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 설치현황상세내역 조회 필터  DTO VM
/// </summary>
public class InstallStatusDetailHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치현황상세내역 조회 필터  DTO VM 생성자
    /// </summary>
    public InstallStatusDetailHistoryQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        this.WhoAmI = VmName;

        // These null checks always pass in the constructor because the fields have just been
        // created, so both child filters are created for every new instance and pass this object
        // as their parent.
        if (this.QueryFilterVM is null) this.QueryFilterVM = new QueryFilterByInstallStatusDetailViewModel(this);
        // The toggle filter has to exist before any code reads ToggleFilterVM, because nothing
        // else creates it.
        if (this.ToggleFilterVM is null) this.ToggleFilterVM = new InstallStatusDetailHistoryToggleFilterDtoViewModel(this);
    }

    #region Field

    private const string VmName = "설치현황상세내역 조회 필터  DTO VM";

    /// <summary>
    /// 선택된 사업장 ID
    /// </summary>
    private int _selectedProjectId;

    /// <summary>
    /// 선택된 사업장 업체 ID
    /// </summary>
    private int _selectedProjectCompanyMapId;

    /// <summary>
    /// 전체사업장 선택 TRUE
    /// </summary>
    private bool _isProjectAllSelected;

    /// <summary>
    /// 대리점/업체 선택 TRUE
    /// </summary>
    private bool _isCompanyAllSelected;

    /// <summary>
    /// 설치현황상세내역    조회 필터 VM
    /// </summary>
    private QueryFilterByInstallStatusDetailViewModel _queryFilterVM;

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    private InstallStatusDetailHistoryToggleFilterDtoViewModel _toggleFilterVM;

    /// <summary>
    /// 조회 커맨드
    /// </summary>
    private ICommand _queryCommand;

    /// <summary>
    /// 엑셀내보내기 커맨드
    /// </summary>
    private ICommand _excelExportCommand;

    #endregion Field

    #region Property

    /// <summary>
    /// 선택된 사업장 ID
    /// </summary>
    public int SelectedProjectId
    {
        // A zero ID is not separated from "nothing selected"; IsProjectAllSelected is a separate
        // flag and not worked out from this ID.
        get => this._selectedProjectId;
        set => SetProperty(ref this._selectedProjectId, value);
    }

    /// <summary>
    /// 선택된 사업장 업체 ID
    /// </summary>
    public int SelectedProjectCompanyMapId
    {
        get => this._selectedProjectCompanyMapId;
        set => SetProperty(ref this._selectedProjectCompanyMapId, value);
    }

    /// <summary>
    /// 전체사업장 선택 TRUE
    /// </summary>
    public bool IsProjectAllSelected
    {
        get => this._isProjectAllSelected;
        set => SetProperty(ref this._isProjectAllSelected, value);
    }

    /// <summary>
    /// 대리점/업체 선택 TRUE
    /// </summary>
    public bool IsCompanyAllSelected
    {
        get => this._isCompanyAllSelected;
        set => SetProperty(ref this._isCompanyAllSelected, value);
    }

    /// <summary>
    /// 설치현황상세내역    조회 필터 VM
    /// </summary>
    public QueryFilterByInstallStatusDetailViewModel QueryFilterVM
    {
        get => this._queryFilterVM;
        // Replacing this filter does not copy QueryCommand or ExcelExportCommand onto the new
        // instance.
        set => this.SetProperty(ref this._queryFilterVM, value);
    }

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    public InstallStatusDetailHistoryToggleFilterDtoViewModel ToggleFilterVM
    {
        get => this._toggleFilterVM;
        set => SetProperty(ref this._toggleFilterVM, value);
    }

    /// <summary>
    /// 조회 커맨드
    /// </summary>
    public ICommand QueryCommand
    {
        get => this._queryCommand;
        set
        {
            // Assigning the same command again returns false here, so the child keeps whatever
            // value it has at that moment.
            if (this.SetProperty(ref this._queryCommand, value))
            {
                // The command is passed on to the child filter only when it actually changes. This
                // relies on QueryFilterVM being non-null, which the constructor ensures unless it
                // is later set to null.
                this.QueryFilterVM.QueryCommand = this._queryCommand;
            }
        }
    }

    /// <summary>
    /// 엑셀내보내기 커맨드
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => this._excelExportCommand;
        set
        {
            if (this.SetProperty(ref this._excelExportCommand, value))
            {
                // Same forwarding as QueryCommand. If QueryFilterVM is replaced later, the new
                // child does not receive the existing command until the command is set again.
                this.QueryFilterVM.ExcelExportCommand = this._excelExportCommand;
            }
        }
    }


    #endregion Property

    #region Method

    /// <summary>
    /// override InitiaizeVM
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// override LoadAsync
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    #endregion Method
}
