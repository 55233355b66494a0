/*
 * Holds the data for one install-status detail view: a toggle filter view model and a sequence of
 * SuyonggaTotalInfoDtoViewModel entries, each exposed through a property whose setter hands the
 * new value to the base SetProperty. Initialization and loading add nothing of their own and defer
 * to the base class.
 */
namespace NorveVio;

/// <summary>
/// 설치현황상세내역    DTO VM
/// </summary>
public class InstallStatusDetailHistoryDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치현황상세내역    DTO VM 생성자
    /// </summary>
    public InstallStatusDetailHistoryDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // Tags this instance with the fixed VmName text.
        this.WhoAmI = VmName;
    }


    #region Field

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    private InstallStatusDetailHistoryToggleFilterDtoViewModel _installStatusDetailHistoryToggleFilterDtoVM;

    /// <summary>
    /// <see cref="SuyonggaTotalInfoDtoViewModel"/>s
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;

    #endregion Field

    #region Property

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    public InstallStatusDetailHistoryToggleFilterDtoViewModel InstallStatusDetailHistoryToggleFilterDtoVM
    {
        get => this._installStatusDetailHistoryToggleFilterDtoVM;
        set => this.SetProperty(ref this._installStatusDetailHistoryToggleFilterDtoVM, value);
    }

    /// <summary>
    /// <see cref="SuyonggaTotalInfoDtoViewModel"/>
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
    {
        get => this._suyonggaTotalInfoList;
        set => this.SetProperty(ref this._suyonggaTotalInfoList, value);
    }

    #endregion Property

    #region Method

    private const string VmName = "설치현황상세내역    DTO VM";

    /// <summary>
    /// override InitiaizeVM
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Forwarding caller keeps the original caller's name; without it, CallerMemberName would
        // fill in this override's own name.
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// override LoadAsync
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Returns the base task directly instead of awaiting it, so any failure surfaces through
        // that same task.
        return base.LoadAsync(loadParam, caller);
    }

    #endregion Method
}
